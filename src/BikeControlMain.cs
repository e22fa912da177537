using UnityEngine;

public class BikeControlMain : MonoBehaviour {
	
	// Use this for initialization
	void  Start (){
		
	}
	
	// Update is called once per frame
	void  Update (){
		
		float temp = gameObject.transform.position.z + Time.deltaTime * 30;
		Vector3 tmp111 = gameObject.transform.position;
		tmp111.z = temp;
		 gameObject.transform.position =  tmp111;
	}
}
