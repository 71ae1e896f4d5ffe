using UnityEngine;

/// <summary>
/// One moving UI part: it moves in from where it rests hidden to its shown place, and back again.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
    public Vector3 shownPosition;
    public Vector3 hiddenPosition;
    const float time = 0.5f;
    /// <summary>
    /// How long CallWithReverse keeps the part shown before it returns.
    /// </summary>
    const float stayTime = 2;

    public void CallStart()
    {
        CancelInvoke("Reverse");
        transform.localPosition = hiddenPosition;
        Move(shownPosition);
    }

    public void Reverse()
    {
        Move(hiddenPosition);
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
