using UnityEngine;

[System.Serializable]
public class GameControl : MonoBehaviour
{
	public GameObject[] bikes_;
	public bool pause_;
	public bool gameOver;
	public string en_ = "null";
	
	public virtual void  Update()
	{
		//  for android
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Once the game is over the back key goes back to the menu; before that it pauses and
			// resumes the ride.
			if (gameOver)
			{
				Application.LoadLevel(0);
			}
			else
			{
				pause_ = !pause_;
				Time.timeScale = pause_ ? 0 : 1;
			}
		}
	}
}
