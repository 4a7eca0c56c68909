/*
 * Names the three axes X, Y and Z as values 0, 1 and 2.
 */
using UnityEngine;

public enum ConstraintAxis
{
	X,
	Y,
	Z,
}
