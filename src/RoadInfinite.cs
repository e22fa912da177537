/*
 * Keeps the screen awake and cycles road_ segments: when the main camera's z passes 300 beyond
 * segment i, i advances with wraparound and the segment at the new index moves forward by twice
 * inc_, 3992 by default.
 */
using UnityEngine;

[System.Serializable]
public class RoadInfinite : MonoBehaviour
{
	public GameObject[] road_;
	public Vector3 init_;
	public float next_pos = 0.0f;
	public float inc_ = 1996;
	public GameObject cam_;
	public bool bool_ = false;
	public int i = 1;
	
	public virtual void  Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		cam_ = GameObject.FindGameObjectWithTag("MainCamera");
		bool_ = false;
	}
	
	public virtual void  Update()
	{
		if (cam_.transform.position.z > road_[i].transform.position.z + 300)
		{
			if (i >= road_.Length - 1)
			{
				i = 0;
			}
			else
			{
				i++;
			}
			
			Vector3 pos = road_[i].transform.position;
			pos.z = road_[i].transform.position.z + inc_ * 2;
			road_[i].transform.position = pos;
		}
		
		
	}
}
