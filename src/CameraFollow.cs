using UnityEngine;

/// <summary>
/// On the main camera: follows the current flight from behind at distance, yOffset above it,
/// looking at it.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public float distance = 25;
    public float yOffset = 11;

    void LateUpdate()
    {
        Transform target = GameManager._manager._currentFlightGameObject.transform;
        transform.position = target.position - target.forward * distance + Vector3.up * yOffset;
        transform.LookAt(target);
    }
}
