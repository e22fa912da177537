/// <summary>
/// Drives one enemy motorbike. Each frame Update holds the wheel colliders near norm_speed, then AI
/// either steers away from an obstacle ahead or slides alongside the player to kick.
/// OnTriggerEnter, GetHit and explodeSelf turn the bike into a ragdoll crash. Only one enemy
/// attacks at a time: AI claims game_control.en_ with this object's name and sets it back to the
/// string "null" when it backs off or crashes. Kicks land through the hit_ flag on hit_bike, which
/// Update clears once no kick state plays and OnTriggerStay spends on one GetHit message to the
/// player. Start must run before Update, since it looks up game_control and player_ by tag.
/// </summary>
[System.Serializable()]
public class EnemyBikerAI : UnityEngine.MonoBehaviour {
    
    public UnityEngine.WheelCollider wheel_front;
    
    public UnityEngine.WheelCollider wheel_back;
    
    public UnityEngine.GameObject rg_doll;
    
    /// <summary>
    /// Receives the bike's velocity and a forward push when the ragdoll takes over in a crash.
    /// </summary>
    public UnityEngine.GameObject rg_doll_rigid;
    
    /// <summary>
    /// Deactivated in every crash path while rg_doll is activated, swapping the riding body for the
    /// ragdoll.
    /// </summary>
    public UnityEngine.GameObject cur_body_hide;
    
    public GameControl game_control;
    
    public UnityEngine.Animator anim;
    
    /// <summary>
    /// Set by each crash path; once true, Update only brakes, and the bullet branch of
    /// OnTriggerEnter no longer fires.
    /// </summary>
    public bool game_over;
    
    /// <summary>
    /// Last speed measured by Update in the 3.6-scaled units; it sizes the crash push.
    /// </summary>
    private float speed_cur;
    
    private UnityEngine.NavMeshAgent agent;
    
    public UnityEngine.GameObject target;
    
    public float speed;
    
    public float norm_speed = 140f;
    
    public float m_torq = 500f;
    
    /// <summary>
    /// False while attacking the player; LineChange, which refreshes cur_x, runs only while this is
    /// true.
    /// </summary>
    public bool Ai_;
    
    /// <summary>
    /// Set by explodeSelf; from then on Update pins the bike with 3000 brake torque every frame.
    /// </summary>
    public bool dest_;
    
    public float timer_AI;
    
    private float timer_;
    
    public UnityEngine.Transform w_l;
    
    public UnityEngine.Transform w_r;
    
    public BikeControl player_control;
    
    public UnityEngine.GameObject player_;
    
    /// <summary>
    /// Cooldown in seconds, set to 3 whenever an obstacle is seen; attacking needs it at or below
    /// 0, and it counts down only in frames that neither dodge nor attack.
    /// </summary>
    private float ai_timer;
    
    private float ai_timer2;
    
    public bool hitting;
    
    public EnemyBikerHitAI hit_bike;
    
    /// <summary>
    /// Tie-break when both sides have room: true keeps the right flag, false keeps the left.
    /// </summary>
    private bool pri_right;
    
    private bool pri_left;
    
    /// <summary>
    /// Lateral x sampled by LineChange; AI reads it before LineChange runs, so it is one frame old.
    /// </summary>
    public float cur_x;
    
    /// <summary>
    /// Lane x chosen by AI from the band cur_x falls in.
    /// </summary>
    public float des_x;
    
    public UnityEngine.AudioClip crash_sound;
    
    public UnityEngine.GameObject explode;
    
    public virtual void Start() {
        // The attached AudioSource plays only when the Sound preference is 0, which is also the
        // value when none was stored.
        if ((UnityEngine.PlayerPrefs.GetInt("Sound", 0) == 0)) {
            this.GetComponent<UnityEngine.AudioSource>().Play();
        }
        this.game_control = UnityEngine.GameObject.FindWithTag("GameController").GetComponent<GameControl>();
        this.player_ = UnityEngine.GameObject.FindWithTag("Player");
        this.player_control = this.player_.GetComponent<BikeControl>();
    }
    
    public virtual void Update() {
        // On dest_ or a global game over, both velocities are zeroed and both wheels brake hard
        // each frame so the bike stays put.
        if ((this.dest_ || this.game_control.gameOver)) {
            this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
            this.gameObject.GetComponent<UnityEngine.Rigidbody>().angularVelocity = UnityEngine.Vector3.zero;
            this.wheel_back.brakeTorque = 3000f;
            this.wheel_front.brakeTorque = 3000f;
            this.wheel_front.motorTorque = 0;
        }
        else {
            if (((!this.game_control.gameOver && (this.player_ != null)) && !this.game_over)) {
                // Velocity magnitude times 3.6, the m/s to km/h factor, so norm_speed is compared
                // in those units.
                float speed = (this.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude * 3.6f);
                this.speed_cur = speed;
                // Below norm_speed (140 by default) the front wheel gets -m_torq with brakes
                // released. At or above it both wheels brake at 300 with no torque, so speed
                // hovers near norm_speed.
                if ((speed < this.norm_speed)) {
                    this.wheel_back.brakeTorque = 0;
                    this.wheel_front.brakeTorque = 0;
                    this.wheel_front.motorTorque = (-1 * this.m_torq);
                }
                else {
                    this.wheel_back.brakeTorque = 300;
                    this.wheel_front.brakeTorque = 300;
                    this.wheel_front.motorTorque = 0;
                }
                // Clears a leftover hit_ once the base layer plays neither Kick1 nor Kick2, so
                // OnTriggerStay can only hurt the player during a kick.
                if ((!this.anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Kick1") && (!this.anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Kick2") && this.hit_bike.hit_))) {
                    this.hit_bike.hit_ = false;
                }
                // AI runs before LineChange, so this frame's lane bands use last frame's cur_x.
                this.AI();
                if (this.Ai_) {
                    this.LineChange();
                }
            }
            else {
                // Reached when the player is gone or this bike crashed without dest_ being set, as
                // in the Enemy collision path; it is stopped with 1000 brake torque.
                this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
                this.gameObject.GetComponent<UnityEngine.Rigidbody>().angularVelocity = UnityEngine.Vector3.zero;
                this.wheel_back.brakeTorque = 1000;
                this.wheel_front.brakeTorque = 1000;
                this.wheel_front.motorTorque = 0;
            }
        }
    }
    
    public virtual void AI() {
        UnityEngine.RaycastHit ray_right;
        UnityEngine.RaycastHit ray_left;
        UnityEngine.RaycastHit ray_forward;
        // Three rays start one unit above the bike. The left and right rays start one unit to each
        // side and reach 100; the forward ray starts two units ahead and reaches 150. A ray that
        // hits nothing leaves its distance at 0.
        UnityEngine.Physics.Raycast(new UnityEngine.Vector3((this.transform.position.x - 1), (this.transform.position.y + 1), this.transform.position.z), UnityEngine.Vector3.left, out ray_left, 100f);
        UnityEngine.Physics.Raycast(new UnityEngine.Vector3((this.transform.position.x + 1), (this.transform.position.y + 1), this.transform.position.z), UnityEngine.Vector3.right, out ray_right, 100f);
        UnityEngine.Physics.Raycast(new UnityEngine.Vector3(this.transform.position.x, (this.transform.position.y + 1), (this.transform.position.z + 2)), UnityEngine.Vector3.forward, out ray_forward, 150f);
        bool front_wall_right = false;
        bool front_wall_left = false;
        // An obstacle within 35 ahead; the != 0 test rejects a miss. This also restarts the 3 s
        // attack cooldown.
        if (((ray_forward.distance < 35) 
                    && (ray_forward.distance != 0))) {
            this.Ai_ = true;
            this.ai_timer = 3;
            this.ai_timer2 = 2;
            // Each side flag is true only when that ray hit something more than 1.5 away; a miss
            // leaves it false.
            if ((ray_right.distance > 1.5f)) {
                front_wall_right = true;
            }
            if ((ray_left.distance > 1.5f)) {
                front_wall_left = true;
            }
            // When both sides qualify, pri_right decides which flag survives.
            if (front_wall_left) {
                if (front_wall_right) {
                    if (this.pri_right) {
                        front_wall_left = false;
                    }
                    else {
                        front_wall_right = false;
                    }
                }
            }
            // Bands of cur_x pick des_x. (4,5) goes to 0 with left or 8.5 with right, and (8,18.5)
            // goes to 4.5 regardless of flags and sets the tie-break to left. (-1,1) goes to -4 or
            // 4.5, and (-10,-3.5) with right goes to 0 and sets the tie-break to right. Example:
            // cur_x 4.6, both flags true and pri_right false, so right is cleared and des_x
            // becomes 0.
            if ((((this.cur_x > 4) 
                        && (this.cur_x < 5)) 
                        && (front_wall_left != false))) {
                this.des_x = 0;
            }
            else {
                if ((((this.cur_x > 4) 
                            && (this.cur_x < 5)) 
                            && (front_wall_right != false))) {
                    this.des_x = 8.5f;
                }
                else {
                    if ((((this.cur_x >= 18.5f) 
                                || (this.cur_x <= 8)) 
                                == false)) {
                        this.des_x = 4.5f;
                        this.pri_right = false;
                        this.pri_left = true;
                    }
                    else {
                        if ((((this.cur_x > -1) 
                                    && (this.cur_x < 1)) 
                                    && (front_wall_left != false))) {
                            this.des_x = -4;
                        }
                        else {
                            if ((((this.cur_x > -1) 
                                        && (this.cur_x < 1)) 
                                        && (front_wall_right != false))) {
                                this.des_x = 4.5f;
                            }
                            else {
                                if ((((this.cur_x >= -3.5f) 
                                            || (this.cur_x <= -10)) 
                                            == false)) {
                                    if (front_wall_right) {
                                        this.des_x = 0;
                                        this.pri_right = true;
                                        this.pri_left = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else {
            // Attack only within 5 units of the player along z, with the cooldown spent and en_
            // either free ("null") or already held by this bike.
            if (((this.gameObject.transform.position.z > (this.player_.transform.position.z - 5)) 
                        && (this.gameObject.transform.position.z < (this.player_.transform.position.z + 5)) 
                        && (this.ai_timer <= 0) 
                        && (this.game_control.en_.Equals(this.gameObject.name) || this.game_control.en_.Equals("null")))) {
                this.Ai_ = false;
                // Claims the single attacker slot by name; the count_ suffix EnemySpawn appends
                // keeps names distinct.
                this.game_control.en_ = this.gameObject.name;
                // More than 1.3 right of the player: slide toward x+1.3, level with the player, at
                // 3 units per second, moving the transform directly rather than through the
                // wheels. Example: enemy x 5, player x 2, target x 3.3.
                if ((this.gameObject.transform.position.x > (this.player_.transform.position.x + 1.3f))) {
                    UnityEngine.Vector3 pos_r = new UnityEngine.Vector3((this.player_.transform.position.x + 1.3f), this.gameObject.transform.position.y, this.player_.transform.position.z);
                    this.gameObject.transform.position = UnityEngine.Vector3.MoveTowards(this.gameObject.transform.position, pos_r, (3f * UnityEngine.Time.deltaTime));
                }
                else {
                    // Within 1.3 on the right and 0 to 2 ahead along z: tuck in at x+1, z+0.7 and
                    // set the animator's Hit to 1.
                    if ((this.gameObject.transform.position.x > this.player_.transform.position.x)) {
                        if ((this.gameObject.transform.position.z > this.player_.transform.position.z)) {
                            if ((this.gameObject.transform.position.z < (this.player_.transform.position.z + 2))) {
                                UnityEngine.Vector3 pos_r = new UnityEngine.Vector3((this.player_.transform.position.x + 1), this.gameObject.transform.position.y, (this.player_.transform.position.z + 0.7f));
                                this.gameObject.transform.position = UnityEngine.Vector3.MoveTowards(this.gameObject.transform.position, pos_r, (3f * UnityEngine.Time.deltaTime));
                                this.anim.SetInteger("Hit", 1);
                            }
                        }
                    }
                }
                // Mirror of the right-side logic, aiming at z+1 on approach and setting Hit to 2
                // when in range. Both sides are checked each frame; at exactly the player's x
                // neither inner branch matches.
                if ((this.gameObject.transform.position.x < (this.player_.transform.position.x - 1.3f))) {
                    UnityEngine.Vector3 pos_l = new UnityEngine.Vector3((this.player_.transform.position.x - 1.3f), this.gameObject.transform.position.y, (this.player_.transform.position.z + 1));
                    this.gameObject.transform.position = UnityEngine.Vector3.MoveTowards(this.gameObject.transform.position, pos_l, (3f * UnityEngine.Time.deltaTime));
                }
                else {
                    if ((this.gameObject.transform.position.x < this.player_.transform.position.x)) {
                        if ((this.gameObject.transform.position.z > this.player_.transform.position.z)) {
                            if ((this.gameObject.transform.position.z < (this.player_.transform.position.z + 2))) {
                                UnityEngine.Vector3 pos_l = new UnityEngine.Vector3((this.player_.transform.position.x - 1), this.gameObject.transform.position.y, (this.player_.transform.position.z + 0.7f));
                                this.gameObject.transform.position = UnityEngine.Vector3.MoveTowards(this.gameObject.transform.position, pos_l, (3f * UnityEngine.Time.deltaTime));
                                this.anim.SetInteger("Hit", 2);
                            }
                        }
                    }
                }
            }
            else {
                // Backing off: release en_ if this bike holds it, reset Hit to 0 and run the
                // cooldown down.
                this.Ai_ = true;
                if (this.game_control.en_.Equals(this.gameObject.name)) {
                    this.game_control.en_ = "null";
                }
                this.anim.SetInteger("Hit", 0);
                if ((this.ai_timer > 0)) {
                    this.ai_timer = (this.ai_timer - UnityEngine.Time.deltaTime);
                }
            }
        }
        // Set to 2 with each obstacle sighting and counted down on every AI call.
        if ((this.ai_timer2 > 0)) {
            this.ai_timer2 = (this.ai_timer2 - UnityEngine.Time.deltaTime);
        }
    }
    
    public virtual void LineChange() {
        // Samples x for the next frame's lane bands.
        this.cur_x = this.gameObject.transform.position.x;
    }
    
    public virtual void LateUpdate() {
        if (!this.game_over) {
        }
    }
    
    /// <summary>
    /// A bullet crashes the bike once. The ragdoll takes the bike's velocity before the bike is
    /// zeroed, then both get a z push of 80 times speed_cur (11200 at 140). Then explodeSelf
    /// starts, en_ is released, 100 goes to the player's CashHandle and the crash clip plays once.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider ob) {
        if ((ob.gameObject.tag.Equals("Bullet") && !this.game_over)) {
            this.game_over = true;
            this.cur_body_hide.active = false;
            this.rg_doll.active = true;
            this.rg_doll_rigid.GetComponent<UnityEngine.Rigidbody>().velocity = this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity;
            this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
            this.gameObject.GetComponent<UnityEngine.Rigidbody>().angularVelocity = UnityEngine.Vector3.zero;
            this.rg_doll_rigid.GetComponent<UnityEngine.Rigidbody>().AddForce((new UnityEngine.Vector3(0, 0, 80) * this.speed_cur), UnityEngine.ForceMode.Force);
            this.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce((new UnityEngine.Vector3(0, 0, 80) * this.speed_cur), UnityEngine.ForceMode.Force);
            this.StartCoroutine_Auto(this.explodeSelf());
            this.anim.SetBool("crash", true);
            this.game_control.en_ = "null";
            this.player_.SendMessage("CashHandle", 100);
            if ((UnityEngine.PlayerPrefs.GetInt("Sound", 0) == 0)) {
                this.GetComponent<UnityEngine.AudioSource>().clip = this.crash_sound;
                this.GetComponent<UnityEngine.AudioSource>().loop = false;
                this.GetComponent<UnityEngine.AudioSource>().Play();
            }
        }
        else {
            // An Enemy-tagged collider runs the same swap and push without explodeSelf, reward or
            // sound, and it does this even if game_over is already set.
            if (ob.gameObject.tag.Equals("Enemy")) {
                this.game_over = true;
                this.cur_body_hide.active = false;
                this.rg_doll.active = true;
                this.rg_doll_rigid.GetComponent<UnityEngine.Rigidbody>().velocity = this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity;
                this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
                this.gameObject.GetComponent<UnityEngine.Rigidbody>().angularVelocity = UnityEngine.Vector3.zero;
                this.rg_doll_rigid.GetComponent<UnityEngine.Rigidbody>().AddForce((new UnityEngine.Vector3(0, 0, 80) * this.speed_cur), UnityEngine.ForceMode.Force);
                this.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce((new UnityEngine.Vector3(0, 0, 80) * this.speed_cur), UnityEngine.ForceMode.Force);
                this.anim.SetBool("crash", true);
                this.game_control.en_ = "null";
            }
        }
    }
    
    /// <summary>
    /// Same crash sequence as the bullet path minus the reward message; it does not check game_over
    /// first.
    /// </summary>
    public virtual void GetHit() {
        this.game_over = true;
        this.cur_body_hide.active = false;
        this.rg_doll.active = true;
        this.rg_doll_rigid.GetComponent<UnityEngine.Rigidbody>().velocity = this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity;
        this.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
        this.gameObject.GetComponent<UnityEngine.Rigidbody>().angularVelocity = UnityEngine.Vector3.zero;
        this.rg_doll_rigid.GetComponent<UnityEngine.Rigidbody>().AddForce((new UnityEngine.Vector3(0, 0, 80) * this.speed_cur), UnityEngine.ForceMode.Force);
        this.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce((new UnityEngine.Vector3(0, 0, 80) * this.speed_cur), UnityEngine.ForceMode.Force);
        if ((UnityEngine.PlayerPrefs.GetInt("Sound", 0) == 0)) {
            this.GetComponent<UnityEngine.AudioSource>().clip = this.crash_sound;
            this.GetComponent<UnityEngine.AudioSource>().loop = false;
            this.GetComponent<UnityEngine.AudioSource>().Play();
        }
        this.StartCoroutine_Auto(this.explodeSelf());
        this.anim.SetBool("crash", true);
        this.game_control.en_ = "null";
    }
    
    public virtual void OnTriggerStay(UnityEngine.Collider ob) {
        // hit_ is cleared before the message, so one kick sends at most one GetHit to the player.
        if ((ob.gameObject.tag.Equals("Player") && this.hit_bike.hit_)) {
            this.hit_bike.hit_ = false;
            ob.gameObject.SendMessage("GetHit");
        }
    }
    
    /// <summary>
    /// Eases the w_l and w_r yaw toward 0 and the body yaw toward -90, the heading EnemySpawn
    /// gives, then zeroes world pitch and roll.
    /// </summary>
    public virtual void StraightLine() {
        UnityEngine.Vector3 euler = this.w_l.localEulerAngles;
        euler.y = UnityEngine.Mathf.LerpAngle(this.w_l.localEulerAngles.y, 0, (UnityEngine.Time.deltaTime * 4));
        this.w_l.localEulerAngles = euler;
        UnityEngine.Vector3 euler2 = this.w_r.localEulerAngles;
        euler2.y = UnityEngine.Mathf.LerpAngle(this.w_r.localEulerAngles.y, 0, (UnityEngine.Time.deltaTime * 4));
        this.w_r.localEulerAngles = euler2;
        UnityEngine.Vector3 euler3 = this.gameObject.transform.localEulerAngles;
        euler3.y = UnityEngine.Mathf.LerpAngle(this.gameObject.transform.localEulerAngles.y, -90, (UnityEngine.Time.deltaTime * 2));
        this.gameObject.transform.localEulerAngles = euler3;
        UnityEngine.Vector3 euler4 = this.gameObject.transform.eulerAngles;
        euler4.x = 0;
        this.gameObject.transform.eulerAngles = euler4;
        UnityEngine.Vector3 euler5 = this.gameObject.transform.eulerAngles;
        euler5.z = 0;
        this.gameObject.transform.eulerAngles = euler5;
    }
    
    /// <summary>
    /// Eases body yaw toward -100, ten degrees off the -90 heading.
    /// </summary>
    public virtual void LineChangeleft() {
        UnityEngine.Vector3 euler = this.gameObject.transform.localEulerAngles;
        euler.y = UnityEngine.Mathf.LerpAngle(this.gameObject.transform.localEulerAngles.y, -100, UnityEngine.Time.deltaTime);
        this.gameObject.transform.localEulerAngles = euler;
    }
    
    /// <summary>
    /// Eases body yaw toward -80, ten degrees the other way from -90.
    /// </summary>
    public virtual void LineChangeright() {
        UnityEngine.Vector3 euler = this.gameObject.transform.localEulerAngles;
        euler.y = UnityEngine.Mathf.LerpAngle(this.gameObject.transform.localEulerAngles.y, -80, UnityEngine.Time.deltaTime);
        this.gameObject.transform.localEulerAngles = euler;
    }
    
    /// <summary>
    /// StartCoroutine runs this up to the first yield at once, so mass 50 and dest_ take effect in
    /// the same frame; after 0.8 s the tag becomes CarDestroy.
    /// </summary>
    public virtual System.Collections.IEnumerator explodeSelf() {
        this.gameObject.GetComponent<UnityEngine.Rigidbody>().mass = 50;
        this.dest_ = true;
        yield return new UnityEngine.WaitForSeconds(0.8f);
        this.gameObject.tag = "CarDestroy";
    }
}
