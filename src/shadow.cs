/*
 * Only exposes a public target transform field.
 */
using UnityEngine;

[System.Serializable]
public class shadow : MonoBehaviour
{
	public Transform target;
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
	}
}
