/*
 * Names three colors, red, blue and green, valued 0, 1 and 2.
 */
using UnityEngine;


public enum colorName {red, blue, green}
