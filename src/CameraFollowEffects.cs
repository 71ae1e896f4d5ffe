/*
 * Eight numbered identifiers for camera follow effects, with no behavior attached.
 */
using UnityEngine;

public enum CameraFollowEffects
{
	Effect1,Effect2,Effect3,Effect4,Effect5,Effect6,Effect7,Effect8
}
