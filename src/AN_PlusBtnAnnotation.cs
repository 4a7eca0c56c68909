/*
 * Defines three annotation options with implicit values 0 (none), 1 (bubble) and 2 (inline).
 */
using UnityEngine;

public enum AN_PlusBtnAnnotation
{
	ANNOTATION_NONE,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE
}
