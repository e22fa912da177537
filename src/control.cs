/*
 * Steers sideways by touch: each touch on the right half moves this object right at 4 units per
 * second and tilts it 20 degrees, the left half the reverse. Several touches each apply in one
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class control : MonoBehaviour
{
	private int i;
	private float speed = 0.0f;
	
	public virtual void  Start()
	{
		speed = 4;
	}
	
	public virtual void  Update()
	{
		    //  for android
		Touch[] myTouches = Input.touches;
		for (i = 0; i < myTouches.Length; i++)
		{
			if (myTouches[i].position.x >= Screen.width / 2)
			{
				transform.Translate(speed * Time.deltaTime, 0, 0);
				Vector3 rotate = transform.eulerAngles;
				rotate.z = 20;
				transform.eulerAngles = rotate;
			}
			else if (myTouches[i].position.x <= Screen.width / 2)
			{
				transform.Translate(-speed * Time.deltaTime, 0, 0);
				Vector3 rotate = transform.eulerAngles;
				rotate.z = -20;
				transform.eulerAngles = rotate;
			}
		}
	}
}
