/*
 * Turns this object toward a rotation held by a helper GameObject. Dragging by touch or mouse
 * turns the helper about the vertical axis, and without a drag it spins on its own. Each frame the
 * real rotation slerps toward it at 4 times deltaTime.
 */
using UnityEngine;

public class GunRotate : MonoBehaviour {

	public float speed;
	GameObject _rotationTarget;
	
	// Use this for initialization
	void Start () 
	{
		_rotationTarget = new GameObject();
		
		// A zero speed means 2000 degrees per second for the idle spin in touch mode.
		if(speed == 0)
			speed = 2000;
		
		_rotationTarget.transform.rotation = this.transform.rotation;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(StaticVariables.forMobile)
		{
		    Touch[] touches = Input.touches;
			
			if(touches.Length > 0 && touches[0].phase == TouchPhase.Moved)
			{
				_rotationTarget.transform.RotateAround(_rotationTarget.transform.position, -Vector3.up, touches[0].deltaPosition.x);
			}
			else
			{
				_rotationTarget.transform.Rotate(Vector3.up, Time.deltaTime * speed);
			}
		}
		else
		{		
		 
			if (Input.GetMouseButton(0))
			{
	      		_rotationTarget.transform.RotateAround(_rotationTarget.transform.position, -Vector3.up, Input.GetAxis("Mouse X") * 2);
			}	
			else
			{
				 _rotationTarget.transform.RotateAround(_rotationTarget.transform.position, -Vector3.up, Time.deltaTime * -5);
			}
			
		}
		
		this.transform.rotation = Quaternion.Slerp (this.transform.rotation, _rotationTarget.transform.rotation, Time.deltaTime * 4);
		
	}
}
