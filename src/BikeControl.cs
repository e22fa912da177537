/*
 * Drives the player's bike. Each frame, Update reads accelerometer tilt to steer and lean, and
 * applies motor or brake torque to the wheel colliders to chase a target speed in km/h. It first
 * polls two touch zones, and the Fire_Btn and Stunt_Btn flags they set choose between boost, stunt
 * and normal riding through animator parameters. OnGUI draws the buttons, ammo, speed and distance
 * and saves the high score. Trigger and collision callbacks add cash to PlayerPrefs, or end the
 * run: a ragdoll replaces the rider, time slows, and after a delay the shared GameControl's
 * gameOver flag is set.
 */
using UnityEngine;
using System.Collections;



public class BikeControl : MonoBehaviour {
	
	public  WheelCollider wheel_front ;
	public  WheelCollider wheel_back ;
	public  Texture[] Rider_Tex ;
	public  Texture[] bike1_Tex ;
	public  Texture[] bike2_Tex ;
	public  GameObject[] nos_ ;
	public  GameObject fire ;
	[System.NonSerialized]
	public static int  firepow ;
	public  float tilt_speed ;
	public  Animator anim ;
	public  Animator anim_biker ;
	public  float max_speed = 190 ;
	public  float norm_speed = 230 ;
	public  float brake_torq = 500 ;
	/// <summary>
	/// Target speed in km/h that Update compares with the measured speed: norm_speed normally,
	/// max_speed while boosting.
	/// </summary>
	public  float speed_ ;
	public  float tilt_max = 30 ;
	public  GameObject rg_doll ;
	public  GameObject rg_doll_rigid ;
	public  GameObject cur_body_hide ;
	public  SmoothFollow maincam ;
	public  GameControl game_control ;
	public  bool  game_over ;
	/// <summary>
	/// Drive torque scale, applied negated to the front wheel and multiplied by 400.5 during boost.
	/// </summary>
	public  float m_torq = 1050 ;
	public  bool  start_ ;
	public  AudioClip eng_start ;
	public  AudioClip eng_drive ;
	public  AudioClip crash_clip ;
	public  AudioSource cheer ;
	public  bool  cheer_ ;
	/// <summary>
	/// Stunt number sent to both animators; it cycles 1 to 4 each time a stunt reaches the Action
	/// state.
	/// </summary>
	private  int  special_action = 1 ;
	public  Texture help_ ;
	public  Texture help_1 ;
	public  BikerControl biker_ ;
	public  bool  help_bool ;
	/// <summary>
	/// Only x is used: the rounded steering value, 100 times the scaled tilt, which Update turns
	/// into sideways motion.
	/// </summary>
	public  Vector3 a ;
	private  float speed_cur ;
	/// <summary>
	/// Seconds left during which car-pass cash is withheld; CashHandle sets 2 and Update counts it
	/// down.
	/// </summary>
	private  float cash_time ;
	public  GUIStyle text_ ;
	public  GUIStyle boost_btn ;
	public  GUIStyle stunt_btn ;
	public  GUIStyle punch_btn ;
	public  GUIStyle kick_btn ;
	public  GUIStyle shoot_btn ;
	public  GUIStyle meeter_ ;
	public  GUIStyle meeter_km ;
	public  GUIStyle ammo_style ;
	/// <summary>
	/// Boost fuel in percent, 0 to 100; it drains 10 per second while boosting and refills 35 per
	/// Boost pickup.
	/// </summary>
	public  float boost_amoutn ;
	public  GameObject showcash_anim ;
	public  GameObject showcash_anim10 ;
	public  GameObject showcash_anim15 ;
	public  bool  hit_left ;
	public  bool  hit_right ;
	public  AudioSource ohNo ;
	public  AudioSource ammo_collect ;
	public  AudioSource nitros_ ;
	
	/// <summary>
	/// Starts at the normal target speed with a small z velocity; sound runs only when the Sound
	/// pref is 0, which is also the default.
	/// </summary>
	void  Start (){
		firepow = 0 ;
		speed_ = norm_speed ;
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		velocity.z = 1.2f;
		GetComponent<Rigidbody>().velocity = velocity;
		if (PlayerPrefs.GetInt("Sound", 0) == 0) {
			cheer.Play ();
			StartCoroutine (BikeEngine ());
			return ;
		}
	}
	
	/// <summary>
	/// After 8 seconds of scaled time, shows the help overlay, pauses engine audio and freezes the
	/// game with timeScale 0.
	/// </summary>
	IEnumerator  helpPause (){
		yield return new WaitForSeconds (8f);
		help_bool = true ;
		GetComponent<AudioSource>().Pause ();
		Time.timeScale = 0f ;
	}
	
	/// <summary>
	/// Toggles the help overlay; CashHandle cancels any pending Invoke of it on the first 100
	/// reward.
	/// </summary>
	void  showhelp (){
		if (! help_bool)
			help_bool = true ;
		else
			help_bool = false ;
	}
	
	/// <summary>
	/// Plays the start clip after 1.3 s, then switches the same AudioSource to the driving clip 3 s
	/// later.
	/// </summary>
	IEnumerator  BikeEngine (){
		yield return new WaitForSeconds (1.3f);
		GetComponent<AudioSource>().clip = eng_start ;
		GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (3f);
		GetComponent<AudioSource>().clip = eng_drive ;
		GetComponent<AudioSource>().Play ();
	}
	
	void  Update (){
		// After a crash the nitro sound is stopped every frame.
		if (game_over) {
			if (PlayerPrefs.GetInt("Sound", 0) == 0) {
				if (nitros_.isPlaying)
					nitros_.Stop ();
			}
		}
		if (cash_time > 0)
			cash_time -= Time.deltaTime ;
		
		// While paused, engine audio is paused and no input, torque or steering runs.
		if (game_control.pause_) {
			if (GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().Pause ();
			return ;
		}
		
		// Touch polling runs first, so the flags read below reflect this frame's touches.
		FireButton ();
		StuntButton ();
		// Resumes engine audio after a pause, unless the run is over or help is showing.
		if (! GetComponent<AudioSource>().isPlaying) {
			if (! game_over && ! help_bool)
				GetComponent<AudioSource>().Play ();
		}
		
		// Rigidbody speed in m/s times 3.6 gives km/h, e.g. 50 m/s is 180 km/h.
		float speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f ;
		speed_cur = speed ;
		
		// Tilt is doubled, then capped to length 1, so strong tilt cannot steer faster.
		Vector3 move = Input.acceleration * 2 ;
		if (move.sqrMagnitude > 1)
			move.Normalize ();
		
		// Steering grows with speed. At tilt 1 and 60 km/h, x = 60/230*1.5 ≈ 0.39. From 120 km/h
		// it is halved, so 230 km/h gives 0.75.
		if (speed < 120)
			move.x = move.x * speed / norm_speed * 1.5f ;
		else
			move.x = move.x * 0.5f * (speed / norm_speed) * 1.5f ;

		// Stored ×100 and rounded, e.g. 0.39 becomes 39, which later moves the bike 39/5 = 7.8
		// units per second sideways.
		a.x = Mathf.Round(move.x*100);
		
		// Driving logic runs only until the crash animation flag is set; afterwards the bike just
		// brakes.
		if (! anim.GetBool ("crash")) {
			
			// Boost needs the boost touch held, the start animation reached, and fuel left.
			if (Fire_Btn && start_ && boost_amoutn > 0) {
				boost_amoutn -= Time.deltaTime * 10 ;
				anim.SetInteger ("special", 25) ;
				anim_biker.SetInteger ("special", 25) ;
				speed_ = max_speed ;		
				if (! help_bool) {
					Vector3 tmpAngles = gameObject.transform.eulerAngles;
					tmpAngles.z = tilt_max * move.x ;
					gameObject.transform.eulerAngles = tmpAngles;
				}
				
				wheel_back.brakeTorque = 0 ;
				// Uses the same negative sign as the normal drive torque.
				wheel_front.motorTorque = -1 * 400.5f * m_torq;
				
				// Nitro effects, pitch and camera pull-back switch on only once the animator is
				// actually in Nitro. The pitch check keeps the nitro sound from restarting.
				if (!nos_[0].active) {
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Nitro")) {
						nos_ [0].active = true;
						nos_ [1].active = true;
						if (GetComponent<AudioSource>().pitch != 1.6f) {
							if (PlayerPrefs.GetInt("Sound", 0) == 0) {
								nitros_.Play ();   
							}
						}
						GetComponent<AudioSource>().pitch = 1.6f ;         
						maincam.distance_set = 4.7f ;
					}
				}
			} else {
				// Leaving boost restores pitch and stops the nitro sound once, since pitch is then
				// already 1.
				if (GetComponent<AudioSource>().pitch != 1) {
					GetComponent<AudioSource>().pitch = 1 ;
					if (PlayerPrefs.GetInt("Sound", 0) == 0) {
						nitros_.Stop ();
					}
				}
			}
			
			// Drives below the target speed; otherwise both wheels brake at 300. Before start_ is
			// set, the bike always brakes.
			if (speed < speed_ && start_) {
				wheel_back.brakeTorque = 0 ;
				wheel_front.brakeTorque = 0 ;
				wheel_front.motorTorque = -1 * m_torq;
				
			} else {
				wheel_back.brakeTorque = 300 ;
				wheel_front.brakeTorque = 300 ;
				wheel_front.motorTorque = 0 ;
			}
			
			// start_ latches true the first time the drivestart animation plays.
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.drivestart")) {
				start_ = true ;
			}
			
			
			// A stunt reaching Action pays 10 cash once per arming, because cheer_ is cleared, and
			// moves to the next stunt 1→2→3→4→1.
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Action") && cheer_) {
				if (cheer_)
					CashHandle(10);
				cheer_ = false ;
				if (special_action < 4)
					special_action ++ ;
				else 
					special_action = 1 ;
			}
			// Stunts run only while boost is not held. cheer_ is armed until the animator enters
			// Action.
			if (! Fire_Btn && Stunt_Btn) {
				if (special_action <= 4)
					anim.SetInteger ("special", special_action) ;
				anim_biker.SetInteger ("special", special_action) ;
				if (! anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Action")) {
					cheer_ = true ;	
				}
				
				if (! help_bool) {
					Vector3 tmpAngles = gameObject.transform.eulerAngles;
					tmpAngles.z = tilt_max * move.x ;
					gameObject.transform.eulerAngles = tmpAngles;
				}
			}
			else if (! Fire_Btn || ! (boost_amoutn > 0)) {
				maincam.distance_set = 4 ;
				// special and Hit are cleared only while the animator is outside its Blend Tree,
				// i.e. after the triggered action has begun. The biker is also left alone during
				// MotorbikeShoot.
				if (anim.GetInteger("special" )!= 0)
					if (! anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Blend Tree")){
						anim.SetInteger("special" , 0  );
						anim.SetInteger("Hit" , 0  );
					}
				
				if (anim_biker.GetInteger("special" )!= 0)
					if (! anim_biker.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.MotorbikeShoot"))
						if (! anim_biker.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Blend Tree")){
							anim_biker.SetInteger("special" , 0  );
							anim_biker.SetInteger("Hit" , 0  );
							anim.SetInteger("Hit" , 0  );
						}
				
				wheel_back.motorTorque = 0 ;
				speed_ = norm_speed ;
				
				
				if (! help_bool) {
					Vector3 tmpAngles = gameObject.transform.eulerAngles;
					// Normal riding leans 10 degrees more than boost or stunt, e.g. tilt_max 30
					// and move.x 0.5 give a z angle of 20.
					tmpAngles.z = (tilt_max + 10) * move.x ;
					gameObject.transform.eulerAngles = tmpAngles;
				}
				
				anim.SetFloat ("speed" , 0) ;
				if (nos_[0].active) {
					nos_ [0].active = false;
					nos_ [1].active = false;
				}
			}
			
			
			
			
			// Heading is pinned to 180 degrees every frame, whatever the physics does.
			Vector3 tmpRot = transform.eulerAngles;
			tmpRot.y = 180 ;
			transform.eulerAngles = tmpRot;
			
			Vector3 tmpPos = gameObject.transform.position;
			// Moves sideways a.x/5 units per second, then clamps x to the road range -6 to 11.
			tmpPos.x += Time.deltaTime * a.x / 5;
			gameObject.transform.position = tmpPos;
			tmpPos = gameObject.transform.position;
			tmpPos.x = Mathf.Clamp(gameObject.transform.position.x , -6f, 11.0f);
			gameObject.transform.position = tmpPos;
			
			
		} else {
			// After a crash: heavy back brake, no drive and no spin.
			wheel_back.brakeTorque = 4000 ;
			wheel_front.motorTorque = 0 ;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero ;
		}
	}
	
	void  OnGUI (){
		// Once the run is over, only the nitro sound is stopped and nothing is drawn.
		if (game_over) {
			if (PlayerPrefs.GetInt("Sound", 0) == 0) {
				nitros_.Stop () ;
			}
			return ;
		}
		
		if (! game_control.pause_ && ! game_control.gameOver) {
			
			// Shows remaining fuel rounded to a whole percent, e.g. 42.7 shows 43%.
			GUI.Button (touchZone,boost_amoutn.ToString("F0")+ "%" ,boost_btn );
			GUI.Button (StunttouchZone,"",stunt_btn );
			
			// Everything after this is laid out in the 1280×800 space set in Awake and scaled to
			// the real screen.
			AutoResize((int)Swidth,(int)Sheight);
			if (GUI.Button (new Rect( (Swidth - 138),(Sheight - 138),138,136),"",shoot_btn )){
				FireDone();
			}			
			
			// Ammo is shown against the maximum of 12 that an Ammo pickup refills to.
			GUI.Label(new Rect( (Swidth / 2) , (Sheight - 100),368,68) ,(biker_.ammo_count + "/")+  12.ToString(),ammo_style );
			
			// RepeatButton returns true on each GUI event while held, so Hit and special 5 are set
			// repeatedly during a hold; Update clears them later.
			if (GUI.RepeatButton (new Rect( (Swidth - 138 - 138 - 20),(Sheight - 138 - 50),138,136),"",punch_btn )){
				anim.SetInteger ("Hit", 1) ;
				anim_biker.SetInteger ("Hit", 1) ;
				anim_biker.SetInteger ("special", 5) ;
			}			
			if (GUI.RepeatButton (new Rect( (Swidth -138 - 20),(Sheight - 138 - 138 - 20),138,136),"",kick_btn )){
				anim.SetInteger ("Hit", 2) ;
				anim_biker.SetInteger ("Hit", 2) ;
				anim_biker.SetInteger ("special", 5) ;
			}
			
			
			/*Tutorial*/
			if (help_bool && PlayerPrefs.GetInt("Help", 0) == 0) {
				// Help is drawn only until the Help pref becomes 1, which CashHandle sets on the
				// first 100 reward.
				GUI.DrawTexture(new Rect((Swidth - help_.width) , 80 ,help_.width ,help_.height  ),help_) ;
				GUI.DrawTexture(new Rect((50) , (Sheight - help_1.height) ,help_1.width ,help_1.height  ),help_1) ;
				
			}
			
			
			// Distance is z position divided by 200, e.g. z 1000 reads 5 km.
			float meeterDis = gameObject.transform.position.z / 200;
			// At or above the target, the target speed is shown instead of the measured one, so
			// the readout never exceeds speed_.
			if (speed_cur >= speed_) {					
				GUI.Label(new Rect( (Swidth/2) + 40 , Sheight - 240,205,42), speed_.ToString("F0") + " km/h " + "\n  " + meeterDis.ToString("F0") + " km" ,meeter_ );
				
			} else {
				GUI.Label(new Rect( (Swidth/2) + 40 , Sheight - 240,205,42), speed_cur.ToString("F0") + " km/h " + "\n  " + meeterDis.ToString("F0") + " km" ,meeter_ );
			}
			
			/***Set HighScore****/
			
			Score ();
			
		}
	}
	
	/// <summary>
	/// Scales the GUI so a layout made for screenWidth×screenHeight fills the screen, e.g. 1280×800
	/// on a 1920×1200 screen gives 1.5 on both axes.
	/// </summary>
	public static  void  AutoResize ( int screenWidth ,   int screenHeight  ){
		Vector2 ratio = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight) ;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1.0f)) ;
	}
	
	/// <summary>
	/// Ammo refills to 12. Boost adds 35 capped at 100, e.g. 80 becomes 100.
	/// </summary>
	void  OnTriggerEnter ( Collider obj  ){
		if (obj.gameObject.tag.Equals("Ammo")) {
			biker_.ammo_count = 12;
			if (PlayerPrefs.GetInt("Sound", 0) == 0) {
				ammo_collect.Play();
			}
		}
		if(obj.gameObject.tag.Equals("Boost")){
			if(boost_amoutn <100){
				boost_amoutn += 35;
				if(boost_amoutn > 100)
					boost_amoutn = 100;
			}
		}
	}
	
	/// <summary>
	/// Adds 100, 10 or 15 to the saved Cash pref and plays the matching popup. It also opens a
	/// 2-second cash_time window that withholds car-pass cash. Any other amount does nothing.
	/// </summary>
	void  CashHandle ( int cash  ){
		
		if (cash == 100) {
			cash_time = 2 ;
			int currentPoint = PlayerPrefs.GetInt("Cash", 0);
			currentPoint += 100;
			showcash_anim.SendMessage("PlayAnimation",0);
      // The first 100 reward ends the tutorial: the Help pref is set, help is hidden, and any
      // scheduled showhelp is cancelled.
      if (PlayerPrefs.GetInt ("Help", 0) == 0) {
        PlayerPrefs.SetInt ("Help", 1);
        CancelInvoke ("showhelp");
        help_bool = false;
      }
			PlayerPrefs.SetInt("Cash", currentPoint);
		}      
		if (cash == 10) {
			cash_time = 2 ;
			int currentPoint = PlayerPrefs.GetInt("Cash", 0);
			currentPoint += 10;
			
			showcash_anim10.SendMessage("PlayAnimation",0);
			PlayerPrefs.SetInt("Cash", currentPoint);
		}
		if (cash == 15) {
			cash_time = 2 ;
			int currentPoint = PlayerPrefs.GetInt("Cash", 0);
			
			currentPoint += 15;
			
			showcash_anim15.SendMessage("PlayAnimation",0);
			PlayerPrefs.SetInt("Cash", currentPoint);
		}
	}
	
	/// <summary>
	/// Set by message; OnTriggerStay consumes hit_left when an enemy is to the left.
	/// </summary>
	void  HitEnemyLeft (){
		hit_left = true ;
	}
	
	void  HitEnemyLeftFalse (){
		hit_left = false ;
	}
	
	void  HitEnemyRight (){
		hit_right = true ;
	}
	
	void  HitEnemyRightFalse (){
		hit_right = false ;
	}
	
	
	/// <summary>
	/// An armed hit flag strikes a non-car enemy on that side once and pays 100. Clearing the flag
	/// keeps one strike from paying twice.
	/// </summary>
	void  OnTriggerStay ( Collider ob  ){
		if (ob.gameObject.tag.Equals("Enemy")) {
			if (!ob.gameObject.name.Contains("Car")) {
				if(ob.gameObject.transform.position.x < gameObject.transform.position.x && hit_left == true)
				{
					hit_left = false ;
					ob.gameObject.SendMessage("GetHit");
					CashHandle(100);
				}
				else if(ob.gameObject.transform.position.x > gameObject.transform.position.x && hit_right == true)
				{
					hit_right = false ;
					ob.gameObject.SendMessage("GetHit");
					CashHandle(100);
				}
			}
		}
		// Staying near a Car pays 100 during a Stunt-tagged animation and 15 otherwise, at most
		// once per 2-second cash_time window.
		if (anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunt")) {
			if (! (cash_time > 0)) {
				if (ob.gameObject.name.Contains("Car")) {
					CashHandle(100);
				}
			}
		} else {
			if (! (cash_time > 0)) { 
				if (ob.gameObject.name.Contains("Car")) {
					CashHandle(15);
				}
			}		
		}
	}
	
	/// <summary>
	/// Crash: the visible rider is swapped for a ragdoll that inherits the bike's velocity. The
	/// ragdoll gets a forward push scaled by speed, time slows to 0.4, and SetGameOver starts. The
	/// game_over check makes this run once.
	/// </summary>
	void  GetHit (){
		if (! game_over) {
			if (PlayerPrefs.GetInt("Sound", 0) == 0 && ! game_over) {
				GetComponent<AudioSource>().loop = false ;	
				GetComponent<AudioSource>().volume = 1 ;
				GetComponent<AudioSource>().clip = crash_clip ;
				GetComponent<AudioSource>().Play ();
			}
			game_over = true ;
			cur_body_hide.active = false ;
			rg_doll.active = true ;
			maincam.target = rg_doll_rigid.transform ;
			rg_doll_rigid.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity ;
			gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero ;
			gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero ;		
			// Force is 80 per km/h along z, e.g. 100 km/h gives 8000.
			rg_doll_rigid.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
			gameObject.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
			Time.timeScale = .4f ;	
			StartCoroutine(SetGameOver()) ;
			anim.SetBool ("crash", true);
			gameObject.SendMessage("Score");
		}
	}
	
	/// <summary>
	/// Hitting a SideHurdle, Ammo or Enemy collider runs the same crash sequence as GetHit.
	/// </summary>
	void  OnCollisionEnter ( Collision ob  ){
		
		if (ob.gameObject.tag.Equals("SideHurdle")) {
			if (! game_over) {
				if (PlayerPrefs.GetInt("Sound", 0) == 0 && ! game_over) {
					GetComponent<AudioSource>().loop = false ;	
					GetComponent<AudioSource>().volume = 1 ;
					GetComponent<AudioSource>().clip = crash_clip ;
					GetComponent<AudioSource>().Play ();
				}
				game_over = true ;
				cur_body_hide.active = false ;
				rg_doll.active = true ;
				maincam.target = rg_doll_rigid.transform ;
				rg_doll_rigid.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity ;
				gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero ;
				gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero ;		
				rg_doll_rigid.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
				gameObject.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
				Time.timeScale = .4f ;	
				StartCoroutine(SetGameOver()) ;
				anim.SetBool ("crash", true);
				gameObject.SendMessage("Score");
			}	
		}	
		
		if (ob.gameObject.tag.Equals("Ammo")) {
			if (! game_over) {
				if (PlayerPrefs.GetInt("Sound", 0) == 0 && ! game_over) {
					GetComponent<AudioSource>().loop = false ;	
					GetComponent<AudioSource>().volume = 1 ;
					GetComponent<AudioSource>().clip = crash_clip ;
					GetComponent<AudioSource>().Play ();
				}
				game_over = true ;
				cur_body_hide.active = false ;
				rg_doll.active = true ;
				maincam.target = rg_doll_rigid.transform ;
				rg_doll_rigid.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity ;
				gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero ;
				gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero ;		
				rg_doll_rigid.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
				gameObject.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
				Time.timeScale = .4f ;	
				StartCoroutine(SetGameOver()) ;
				anim.SetBool ("crash", true);
				gameObject.SendMessage("Score");
			}	
		}
		
		if (ob.gameObject.tag.Equals("Enemy")) {
			if (! game_over) {
				if (PlayerPrefs.GetInt("Sound", 0) == 0 && ! game_over) {
					GetComponent<AudioSource>().loop = false ;	
					GetComponent<AudioSource>().volume = 1 ;
					GetComponent<AudioSource>().clip = crash_clip ;
					GetComponent<AudioSource>().Play ();
				}
				game_over = true ;
				cur_body_hide.active = false ;
				rg_doll.active = true ;
				maincam.target = rg_doll_rigid.transform ;
				rg_doll_rigid.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity ;
				gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero ;
				gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero ;		
				rg_doll_rigid.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
				gameObject.GetComponent<Rigidbody>().AddForce ((new Vector3 (0, 0, 80)) * speed_cur);
				Time.timeScale = .4f ;	
				StartCoroutine(SetGameOver()) ;
				anim.SetBool ("crash", true);
				gameObject.SendMessage("Score");
			}	
		}
	}  
	
	/// <summary>
	/// Saves distance, z/200, as HighScore only when it beats the stored value.
	/// </summary>
	void  Score (){
		float meeterDis = gameObject.transform.position.z / 200;
		if (meeterDis > PlayerPrefs.GetFloat("HighScore", 0)) {
			PlayerPrefs.SetFloat("HighScore",meeterDis);
		}
	}
	
	/// <summary>
	/// Waits use scaled time, so at timeScale 0.4 the 1 s and 3 s waits take 2.5 s and 7.5 s in
	/// real time. Normal time then resumes and GameControl is marked over.
	/// </summary>
	IEnumerator  SetGameOver (){
		yield return new WaitForSeconds (1f);
		if (PlayerPrefs.GetInt("Sound", 0) == 0 && ! game_control.gameOver) {
			ohNo.Play ();
		}
		yield return new WaitForSeconds (3f);
		Time.timeScale = 1f ;
		game_control.gameOver = true ;
		
	}  
	
	/// <summary>
	/// Touching a Hurdle ends the game at once, with no ragdoll, sound or slow motion.
	/// </summary>
	void  OnCollisionStay ( Collision ob  ){
		if (ob.gameObject.tag.Equals("Hurdle")) {
			if (! game_over) {
				game_over = true ;
				game_control.gameOver = true ;
				anim.SetBool ("crash", true);
			}
		}
	}
	
	/// <summary>
	/// Spends one ammo and spawns the fire object 1 unit up and 5 ahead in z; with no ammo it does
	/// nothing.
	/// </summary>
	void FireDone (){
		if (biker_.ammo_count <= 0)
			return ;
		biker_.ammo_count -- ;
	  print("shoot");
		Instantiate (fire , new Vector3 (transform.position.x, transform.position.y +1, transform.position.z + 5), Quaternion.identity);
	  
	}
	
	
	
	
	/**Fire Button **/
	public  bool  Fire_Btn ;
	public  bool  Fire_Btn_down ;
	public  float Swidth; 
	public  float Sheight; 
	public  Vector2 ratio ;
	public int tapCount; 
	private float fingerDownTime; 
	public float tapTimeWindow = 0; 
	public  Rect touchZone;
	public  bool  touchPad;
	public float tapTimeDelta = .3f; 
	/// <summary>
	/// Finger currently holding the boost button, -1 when none.
	/// </summary>
	public int lastFingerId = -1;  
	
	
	/// <summary>
	/// A touch inside touchZone claims the button. Fire_Btn then stays true while that finger is
	/// down, even if it slides out, and clears on Ended or Canceled.
	/// </summary>
	public void FireButton(){
		for (int i=0;i<Input.touchCount;i++){ 
			Touch touch= Input.GetTouch(i); 
			bool touchDetected= false; 
			Vector2 fingerPos = touch.position;
			// Touch y counts from the bottom and GUI rects from the top, so y is flipped before
			// the zone test.
			fingerPos.y = Screen.height - fingerPos.y;
			if (touchZone.Contains(fingerPos)) 
				touchDetected= true; 
			// A touch in the zone is claimed unless it is already the tracked finger, so a second
			// finger in the zone takes over.
			if (touchDetected && (lastFingerId == -1 || lastFingerId != touch.fingerId)){ 
				lastFingerId = touch.fingerId; 
				if (tapTimeWindow > 0) 
					tapCount++; 	 
				else{ 
					tapCount = 1; 
					tapTimeWindow = tapTimeDelta; 
				}
				if (touch.phase == TouchPhase.Began)  
					Fire_Btn_down = true;
			} 
			else
				Fire_Btn_down = false; 
			
			
			
			//process  any touch to the Touch Pad 
			if(lastFingerId == touch.fingerId){ 						
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) { 
					Fire_Btn = false;
					Fire_Btn_down = false;
					lastFingerId = -1; 
				} 
				else   
					Fire_Btn = true; 
			} 						
		} 
	} 
	
	/// <summary>
	/// Runs before Start, so the zones exist for the first Update. Sizes scale with screen width
	/// over 1280, e.g. a 1920-wide screen gives a 229.5×204 boost zone 10 pixels from the
	/// bottom-left corner.
	/// </summary>
	void Awake (){ 
		Swidth = 1280.0f;
		Sheight = 800.0f;
		ratio.x =  Screen.width/Swidth; //aspect ratio for touch button 
		ratio.y =  Screen.height/Sheight; 
		touchZone = new Rect(10, Screen.height - 136 * ratio.x- 10, 153 * ratio.x, 136 * ratio.x); 
		// The stunt zone sits 10 pixels above the boost zone and is the same height.
		StunttouchZone = new Rect(10, Screen.height - 136 * ratio.x - 136 * ratio.x - 20, 138 * ratio.x, 136 * ratio.x); 
		
	}
	/**End Fire Button **/
	
	/**Stunt Button **/
	public  int StunttapCount; 
	public float StunttapTimeWindow = 0; 
	public  Rect StunttouchZone; 
	public  bool  StunttouchPad; 
	public float StunttapTimeDelta = .3f; 
	public int StuntlastFingerId = -1; 
    
	
	public  bool  Stunt_Btn ;
	public  bool  Stunt_Btn_down ;
	
	/// <summary>
	/// Mirrors FireButton for StunttouchZone with separate state, so boost and stunt can be held by
	/// different fingers at once.
	/// </summary>
	public void StuntButton() {
		for (int i =0; i <Input.touchCount; i++) { 
			Touch touch = Input.GetTouch(i);
			bool touchDetected= false; 
			
			Vector2 fingerPos = touch.position;
			fingerPos.y = Screen.height - fingerPos.y;

			if (StunttouchZone.Contains(fingerPos)) 
				touchDetected= true; 
		  
			if (touchDetected && (StuntlastFingerId == -1 || StuntlastFingerId != touch.fingerId)) { 
				StuntlastFingerId = touch.fingerId; 
				if (StunttapTimeWindow > 0) 
					StunttapCount++; 
				else{ 
					StunttapCount = 1; 
					StunttapTimeWindow = StunttapTimeDelta; 
				}	
				if (touch.phase == TouchPhase.Began)  
					Stunt_Btn_down = true; 
			} else
				Stunt_Btn_down = false; 
			

			if (StuntlastFingerId == touch.fingerId) { 
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) { 
					Stunt_Btn = false;
					Stunt_Btn_down = false;
					StuntlastFingerId = -1; 
				} else
					 Stunt_Btn = true; 
			} 
		}
	}
}
