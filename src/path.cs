/*
 * Once the bike chosen by the stored Bike_Num index is over 200 units ahead in z, moves this road
 * piece 8373 units forward.
 */
using UnityEngine;

[System.Serializable]
public class path : MonoBehaviour
{
	public Transform road;
	public GameObject player;
	public GameControl game_control;
	public int flag;
	
	public virtual void  Start()
	{
		flag = 0;
		player = game_control.bikes_[PlayerPrefs.GetInt("Bike_Num" , 0)];
	}
	
	public virtual void  Update()
	{
		if (player.transform.position.z - transform.position.z > 200)
		{
			    // Set the new z-position of this road object.
			Vector3 pos = transform.position;
			pos.z = transform.position.z + 8373;
			transform.position = pos;
		}
	}
}
