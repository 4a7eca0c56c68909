/*
 * Lists four gun states, shooting, idle, reloading and wining, valued 0 through 3.
 */
using UnityEngine;

public enum GunStateProp{
	shooting,idle,reloading,wining
	}
