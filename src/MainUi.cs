/*
 * Draws the main menu with immediate-mode GUI on a Swidth by Sheight virtual canvas scaled to the
 * real screen. The stored "Sound" key, 0 for on and 1 for off, decides whether music on objsound_
 * plays, which toggle button is drawn and whether clicks make a sound. Escape flips quit_bool, and
 * while it is set OnGUI draws only the quit popup over the background.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainUi : MonoBehaviour
{
	public Texture Title;
	public Texture Moto;
	public Texture quit_;
	public GUIStyle yes_;
	public GUIStyle no_;
	public Texture Bg_;
	public GUIStyle music_;
	public GUIStyle music_off;
	public GUIStyle Sound_;
	public GUIStyle Sound_off;
	public GUIStyle play_;
	public GUIStyle More_;
	public GUIStyle high_score;
	public GUIStyle leader_board;
	public GUIStyle score_;
	public AudioClip sound_clip;
	public GameObject objsound_;
	public int Swidth = 1024;
	public int Sheight = 600;
	public GUIStyle policy_;
	public bool quit_bool = false;

	public virtual void  Start()
	{
		// A missing key reads as 0, so music plays on first launch.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0)
			objsound_.GetComponent<AudioSource> ().Play ();
	}
	
	public virtual void  Update()
	{
		//  for android
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!quit_bool)
			{
				quit_bool=true;
			}
			else
			{
				quit_bool=false;
			}
		}
	}
	
	
	public virtual void  Quit_PopUp()
	{
		// Centres the 1280 by 314 image; with the defaults x is 512 - 640 = -128.
		GUI.DrawTexture(new Rect(Swidth / 2 - 1280 / 2, Sheight / 2 - 314 / 2, 1280f, 314f), quit_);
		
		if (GUI.Button(new Rect(Swidth / 2 - 159 - 40, Sheight / 2 + 80, 159f, 127f), string.Empty, yes_))
		{
			Application.Quit();
		}
		
		if (GUI.Button(new Rect(Swidth / 2  + 40, Sheight / 2 + 80, 159f, 127f), string.Empty, no_))
		{
			quit_bool = false;
		}
	}
	
	public virtual void  OnGUI()
	{
		// Must come before any drawing so each rect below is in virtual units.
		AutoResize(Swidth, Sheight);
		GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), Bg_);
		
		if (quit_bool)
		{
			Quit_PopUp();
		}
		else
		{
			GUI.DrawTexture(new Rect(Swidth - Moto.width - 40, 50, Moto.width - 400, Moto.height - 400), Moto);
			GUI.DrawTexture(new Rect(Swidth - Title.width - 800, 100, Title.width + 100, Title.height + 100), Title);
			
			// The stored high score is shown rounded to a whole number.
			GUI.Label(new Rect(Swidth / 2 - 144 - 75 + 400, Sheight / 2 + 150 + 30, 440f, 200f), PlayerPrefs.GetFloat("HighScore", 0).ToString("F0"), high_score);
			
			
			if (PlayerPrefs.GetInt("Sound", 0) == 0)
			{
				if (GUI.Button(new Rect(Swidth - 94 - 30, Sheight - 786 - 10, 118f, 108f), string.Empty, Sound_))
				{
					PlayerPrefs.SetInt("Sound", 1);
					objsound_.GetComponent<AudioSource>().Stop();
				}
			}
			else
			{
				if (GUI.Button(new Rect(Swidth - 94 - 30, Sheight - 786 - 10, 118f, 108f), string.Empty, Sound_off))
				{
					// Re-enabling plays a click and restarts the music.
					GetComponent<AudioSource>().clip = sound_clip;
					GetComponent<AudioSource>().Play();
					
					objsound_.GetComponent<AudioSource>().Play();
					PlayerPrefs.SetInt("Sound", 0);
				}
			}
			
			
			
			
			if (GUI.Button(new Rect(Swidth / 2 - 144 + 440, Sheight / 2  + 70 + 15 + 10, 320f, 113f), string.Empty, More_))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=TordeRo");
				if (PlayerPrefs.GetInt("Sound", 0) == 0)
				{
					GetComponent<AudioSource>().clip = sound_clip;
					GetComponent<AudioSource>().Play();
				}
			}
			
			
			if (GUI.Button(new Rect(Swidth / 2 - 144 + 440, Sheight / 2 - 20 , 320f, 113f), string.Empty, play_))
			{
				if (PlayerPrefs.GetInt("Sound", 0) == 0)
				{
					GetComponent<AudioSource>().clip = sound_clip;
					GetComponent<AudioSource>().Play();
				}

				// The load runs half a second later via loadNext; the menu keeps drawing and its
				// buttons stay live until then.
				StartCoroutine(loadNext());
	
			}
			
			
			GUI.Label(new Rect(Swidth / 2 - 144 - 75 + 440 , Sheight / 2  + 150 + 90, 440f, 200f), PlayerPrefs.GetFloat("HighScore", 0).ToString("F0"), score_);
			
		}
	}
	
	public virtual IEnumerator  loadNext()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(1);
	}
	
	public static void  AutoResize(int screenWidth, int screenHeight)
	{
		// Ratio of real to virtual size per axis; for example a 2048 by 1200 screen gives 2 by 2,
		// so a rect at x 100 is drawn at 200 pixels. Screens of another aspect stretch.
		Vector2 resizeRatio = new Vector2(((float)Screen.width) / screenWidth, ((float)Screen.height) / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
}
