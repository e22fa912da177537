/*
 * After each frame's updates, forces local x to zero while keeping y and z.
 */
using UnityEngine;

[System.Serializable]
public class KeepInCenter : MonoBehaviour
{
	public virtual void  Start()
	{
	}
	
	public virtual void  LateUpdate()
	{
		Vector3 pos = gameObject.transform.localPosition;
		pos.x = 0;
		gameObject.transform.localPosition = pos;
	}
}
