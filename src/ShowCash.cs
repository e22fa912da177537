using UnityEngine;

/// <summary>
/// Sits on a cash popup; BikeControl sends it PlayAnimation at each payment.
/// </summary>
[System.Serializable]
public class ShowCash : MonoBehaviour
{
	public virtual void  PlayAnimation(int i)
	{
		GetComponent<Animation>().Play();
	}
}
