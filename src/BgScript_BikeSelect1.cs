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
			float tmp ;
			tmp = road_[0].transform.position.x-Time.deltaTime*speed;
			Vector3 tmp111 = road_[0].transform.position;
					tmp111.x = tmp;
					road_[0].transform.position = tmp111;
			for (int k = 1; k < road_.Length; k++) {
				tmp = road_[k].transform.position.x-Time.deltaTime*speed;
				tmp111 = road_[k].transform.position;
						tmp111.x = tmp;
						road_[k].transform.position = tmp111;
			}
		}
		else
		{
			if(i >= road_.Length-1)
				i=0;
			else
				i++;
			int who = 124;
			Vector3 tmp111 = road_[i].transform.position;
					tmp111.x = who;
					road_[i].transform.position = tmp111;
			
		}
		
	}
}
