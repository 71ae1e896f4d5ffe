using UnityEngine;

public class ConstrianMotion : MonoBehaviour
{
	
	//============== makink constraint on movment
	
	public bool xMotion = false;
	public bool yMotion = false;
	public bool zMotion = false;
	void FixedUpdate ()
	{
		// Once dead the craft is left free so the crash can tumble.
		if (GameManager._flightState == FlightState.dead) {
			return;
		}
		// Local velocity is used so each flag constrains the craft's own axis, not a world axis.
		Vector3 velocity = transform.InverseTransformDirection (GetComponent<Rigidbody>().velocity);
		
		
		if (xMotion) {
			velocity.x = 0;
		}
		
		if (yMotion) {
			velocity.y = 0;
		}
		if (zMotion) {
			velocity.z = 0;
		}
		
		// The allowed components are zeroed above, so pushing back the rest, the disallowed local
		// components, as a velocity change cancels them fully each physics step, independent of mass.
		GetComponent<Rigidbody>().AddRelativeForce (-velocity, ForceMode.VelocityChange);
	}

	void OffAllMotions ()
	{
		xMotion = false;
		yMotion = false;
		zMotion = false;
	}
}
