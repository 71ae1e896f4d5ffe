using UnityEngine;

/// <summary>
/// One moving UI part: it rests where the scene puts it and moves to shownPosition when shown.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
    public Vector3 shownPosition;
    public float time = 0.5f;
    public float delay;
    /// <summary>
    /// How long CallWithReverse keeps the part shown before it returns.
    /// </summary>
    public float stayTime = 2;
    Vector3 restPosition;

    void Awake()
    {
        restPosition = transform.localPosition;
    }

    public void CallStart()
    {
        CancelInvoke("Reverse");
        Move(shownPosition, delay);
    }

    public void Reverse()
    {
        Move(restPosition, 0);
    }

    public void CallWithReverse()
    {
        CallStart();
        Invoke("Reverse", delay + time + stayTime);
    }

    void Move(Vector3 to, float wait)
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", to, "time", time, "delay", wait, "islocal", true));
    }
}
