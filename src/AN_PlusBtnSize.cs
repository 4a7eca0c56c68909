/*
 * Defines four size options, implicitly numbered 0 (small) through 3 (standard).
 */
using UnityEngine;

public enum AN_PlusBtnSize
{
	SIZE_SMALL,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD
}
