/*
 * Names eight effects, Effect1 to Effect8, held as values 0 to 7.
 */
using UnityEngine;

public enum CameraFollowEffects
{
	Effect1,
	Effect2,
	Effect3,
	Effect4,
	Effect5,
	Effect6,
	Effect7,
	Effect8
}
