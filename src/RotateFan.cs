/*
 * Spins a propeller around its own forward axis every frame and then sets it back to the local
 * position saved in Start so it stays in place. Menu fans turn at a fixed 800 degrees per second.
 */
using UnityEngine;

public class RotateFan : MonoBehaviour
{
    public float speed;
    private Vector3 pos;
    public bool menuFan;
    void Start()
    {
        pos = transform.localPosition;
    }
    void Update()
    {
        if (menuFan)
        {
            transform.RotateAround(transform.position, transform.forward, 800f * Time.deltaTime);
            transform.localPosition = pos;
        }
        else
        {
            if (GameManager._flightState != FlightState.dead)
            {
                // The rate follows sliderVal: 0.5 gives 600 + 250 = 850 degrees per second, and
                // while the flight state is dead the fan stops.
                speed = 600f + StaticVariables.sliderVal * 500f;
                transform.RotateAround(transform.position, transform.forward, speed * Time.deltaTime);
                transform.localPosition = pos;
            }
        }
    }
}
