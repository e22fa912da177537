using UnityEngine;

/// <summary>
/// Same follow as SmoothFollow, but from behind the target, because the wanted yaw is the target's
/// own yaw.
/// </summary>
[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow_Cam2 : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float distance_set;
	public float distanceDamping;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public GameControl game_control;
	
	public virtual void  Start()
	{
		// Starts on the bike picked by "Bike_Num" (index 0 when unset); SetTarget can replace it
		// later.
		target = game_control.bikes_[PlayerPrefs.GetInt("Bike_Num" , 0)].transform;
	}
	
	public virtual void  SetTarget(Transform obj)
	{
		target = obj;
	}
	
	  //for camera follow
	public virtual void  LateUpdate()
	{
		if (!target)
		{
			return ;
		}
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Eases toward distance_set; a damping of 0 leaves distance unchanged.
		distance = Mathf.Lerp(distance, distance_set, distanceDamping * Time.deltaTime);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		// Always look at the target
		transform.LookAt(target);
		// Tilts 10 degrees upward after LookAt, placing the target below centre.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x - 10, transform.eulerAngles.y, transform.eulerAngles.z);
	}
}
