using UnityEngine;

/// <summary>
/// One moving UI part: it rests where the scene puts it and moves to shownPosition when shown.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
    public Vector3 shownPosition;
    const float time = 0.5f;
    /// <summary>
    /// How long CallWithReverse keeps the part shown before it returns.
    /// </summary>
    const float stayTime = 2;
    Vector3 restPosition;

    void Awake()
    {
        restPosition = transform.localPosition;
    }

    public void CallStart()
    {
        CancelInvoke("Reverse");
        Move(shownPosition);
    }

    public void Reverse()
    {
        Move(restPosition);
    }

    public void CallWithReverse()
    {
        CallStart();
        Invoke("Reverse", time + stayTime);
    }

    void Move(Vector3 to)
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", to, "time", time, "islocal", true));
    }
}
