using UnityEngine;

[System.Serializable]
public class KeepInCenter : MonoBehaviour
{
	public virtual void  Start()
	{
	}
	
	/// <summary>
	/// Runs in LateUpdate so x is pinned to 0 after this frame's Update movement.
	/// </summary>
	public virtual void  LateUpdate()
	{
		float new_x = 0;
		Vector3 pos = gameObject.transform.localPosition;
		pos.x = new_x;
		gameObject.transform.localPosition = pos;
	}
}
