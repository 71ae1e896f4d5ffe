/*
 * Each frame copies the parent's world position onto this object and leaves its rotation alone.
 */
using UnityEngine;

public class FlightChild : MonoBehaviour
{
	
	public GameObject parent;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		transform.position = parent.transform.position;
	}
}
