/*
 * Scrolls road_ elements 0 and 1 left at speed units per second until piece i reaches x 0.02 or
 * less; then i advances with wraparound and the piece at the new index is placed at x 124.
 */
using UnityEngine;

[System.Serializable]
public class RoadScript_BikeSelect : MonoBehaviour
{
	public float speed = 0.0f;
	public GameObject[] road_;
	private float min_point = 0.0f;
	private float max_point = 0.0f;
	public int i = 1;
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
		
		if (road_[i].transform.position.x > 0.02f)
		{
	
			Vector3 pos = road_[0].transform.position;
			pos.x = road_[0].transform.position.x - Time.deltaTime * speed;
			road_[0].transform.position = pos;
			pos = road_[1].transform.position;
			pos.x = road_[1].transform.position.x - Time.deltaTime * speed;
			road_[1].transform.position = pos;
			
		}
		else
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
			pos.x = 124;
			road_[i].transform.position = pos;
		}
	}
}
