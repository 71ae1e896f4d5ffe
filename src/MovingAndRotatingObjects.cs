/*
 * Starts endless iTween motions on its object at Start. When moving is set, it makes a linear
 * ping-pong move of extraValue along x, along y or along both. When rotating is set, it makes a
 * looping turn of extraValue degrees around y. Each cycle takes five seconds and begins after
 * delay.
 */
using UnityEngine;

public class MovingAndRotatingObjects : MonoBehaviour
{
    public bool moving;
    public bool rotating;
    public bool sides;
    public bool top;
    public float extraValue;
    public float delay;
    private void Start()
    {
        if (moving)
        {
            if (sides)
            {
                iTween.MoveAdd(gameObject, iTween.Hash("x", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "time", 5, "delay", delay));
            }
            if (top)
            {
                iTween.MoveAdd(gameObject, iTween.Hash("y", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "time", 5, "delay", delay));
            }
        }
        if (rotating)
        {
            iTween.RotateAdd(gameObject, iTween.Hash("y", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "time", 5, "delay", delay));
        }
    }
    void Update()
    {
    }
}
