/*
 * Holds the rider's ammo count, which Program's show command prints.
 */
using UnityEngine;

[System.Serializable]
public class BikerControl : MonoBehaviour
{
	public int ammo_count;
}
