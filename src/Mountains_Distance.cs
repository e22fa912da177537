/*
 * Keeps this object's z a fixed offset from the bike chosen by the stored "Bike_Num" index, so it
 * travels along with the player.
 */
using UnityEngine;

[System.Serializable]
public class Mountains_Distance : MonoBehaviour
{
	public GameObject player;
	public float distance = 0.0f;
	public GameControl gameControl;
	
	public virtual void  Start()
	{
		player = gameControl.bikes_[PlayerPrefs.GetInt("Bike_Num" , 0)];
	}
	
	public virtual void  Update()
	{
		Vector3 pos = gameObject.transform.position;
		pos.z = player.transform.position.z + distance;
		gameObject.transform.position = pos;
	}
}
