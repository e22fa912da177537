/*
 * Destroys its game object timeOut seconds after Awake, one by default, optionally detaching
 * children first so they are not destroyed with it.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut;
	public bool detachChildren;
	
	public TimedObjectDestructor()
	{
		timeOut = 1.0f;
	}
	
	public virtual void  Awake()
	{
		Invoke("DestroyNow", timeOut);
	}
	
	public virtual void  DestroyNow()
	{
		if (detachChildren)
		{
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}
}
