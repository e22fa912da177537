/*
 * Each frame, every road piece slides left at speed until the tracked piece reaches x 0.02. The
 * index then advances and that piece jumps to x 124.
 */
using UnityEngine;

public class BgScript_BikeSelect1 : MonoBehaviour {

	public float speed;
	public GameObject[] road_;
	private float min_point;
	private float max_point;
	public int  i = 1;
	void  Start (){
	}
	
	// Update is called once per frame
	void  Update (){
		if(road_[i].transform.position.x > .02f){
			for (int k = 0; k < road_.Length; k++) {
				Vector3 pos = road_[k].transform.position;
				pos.x = road_[k].transform.position.x-Time.deltaTime*speed;
				road_[k].transform.position = pos;
			}
		}
		else
		{
			// Index wraps from the last piece to 0, e.g. with three pieces i goes 1, 2, 0, 1.
			if(i >= road_.Length-1)
				i=0;
			else
				i++;
			Vector3 pos = road_[i].transform.position;
			pos.x = 124;
			road_[i].transform.position = pos;
			
		}
		
	}
}
