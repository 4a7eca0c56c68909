/*
 * On Start, gives the attached rigidbody one impulse of 500 along world -Z, pushing the object
 * backward.
 */
using UnityEngine;

public class HeadShot : MonoBehaviour {

	public HeadShot()
	{
		
	}
	
	// Use this for initialization
	void Start () {
	
		rigidbody.AddForce(Vector3.back * 500 , ForceMode.Impulse);


		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
