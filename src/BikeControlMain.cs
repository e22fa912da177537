using UnityEngine;

public class BikeControlMain : MonoBehaviour {
	
	// Use this for initialization
	void  Start (){
		
	}
	
	// Update is called once per frame
	void  Update (){
		
		Vector3 pos = gameObject.transform.position;
		pos.z = gameObject.transform.position.z + Time.deltaTime * 30;
		gameObject.transform.position = pos;
	}
}
