/*
 * At Start, places this camera once on the far side of the target's facing, at the given distance
 * with a random sideways offset from -15 to 14. It then detaches and aims at the target.
 */
using UnityEngine;

public class FinishCamera : MonoBehaviour
{
	
	public GameObject target;
	public float distance;
	private float finishXVal;
	void Start ()
	{
		finishXVal = Random.Range (-15, 15);
		float rotationAngle = target.transform.eulerAngles.y + 180;
		Vector3 wantedPosition = target.transform.position;
		wantedPosition += Quaternion.Euler (0, rotationAngle, 0) * new Vector3 (finishXVal, 0, -distance);
		transform.position = wantedPosition;
		transform.parent = null;	
		transform.LookAt (target.transform);
	}
}
