/*
 * Serializable settings for each gun; GameManager reads the magazine size and the reload time.
 */
using System;

[Serializable]
public class Gunproperties
{

	public int _bulletsCount;
	public int _totalBullets;
	public float _reloadTIme;
	public float _maxScopeVal;
	public float _statbility;
	public float _range;
	
}
