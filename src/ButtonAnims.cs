using UnityEngine;

/// <summary>
/// A page or popup made of moving parts: shows all of them, or sends all of them back.
/// </summary>
public class ButtonAnims : MonoBehaviour
{
    public MoveUIBase[] parts;

    public void CallAllAnims()
    {
        foreach (MoveUIBase part in parts)
        {
            part.CallStart();
        }
    }

    public void ReverseAll()
    {
        foreach (MoveUIBase part in parts)
        {
            part.Reverse();
        }
    }
}
