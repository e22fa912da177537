using UnityEngine;

/// <summary>
/// The camera sits in front of the target and looks back at it, because the wanted yaw is the
/// target's yaw plus 180.
/// </summary>
[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float distance_set;
	public float distanceDamping;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public virtual void  Start()
	{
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
		float wantedRotationAngle = 180 + target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// distance eases toward distance_set each frame. A distanceDamping of 0 keeps it fixed,
		// and Lerp clamps large steps so they snap.
		distance = Mathf.Lerp(distance, distance_set, distanceDamping * Time.deltaTime);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		// Always look at the target
		transform.LookAt(target);
		// After LookAt, the view tilts 10 degrees upward, so the target sits below the screen
		// centre.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x - 10, transform.eulerAngles.y, transform.eulerAngles.z);
	}
}
