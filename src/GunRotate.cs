using UnityEngine;

public class GunRotate : MonoBehaviour {

	public float speed;
	GameObject _obj;
	
	// Use this for initialization
	void Start () 
	{
		_obj = new GameObject();
		
		if(speed == 0)
			speed = 2000;
		
		_obj.transform.rotation = this.transform.rotation;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(StaticVariables.forMobile)
		{
		    Touch[] touches = Input.touches;
			
			if(touches.Length > 0 && touches[0].phase == TouchPhase.Moved)
			{
				_obj.transform.RotateAround(_obj.transform.position, -Vector3.up, touches[0].deltaPosition.x);
			}
			else
			{
				_obj.transform.Rotate(Vector3.up, Time.deltaTime * speed);
			}
		}
		else
		{		
		 
			if (Input.GetMouseButton(0))
			{
	      		_obj.transform.RotateAround(_obj.transform.position, -Vector3.up, Input.GetAxis("Mouse X") * 2);
			}	
			else
			{
				 _obj.transform.RotateAround(_obj.transform.position, -Vector3.up, Time.deltaTime * -5);
			}
			
		}
		
		this.transform.rotation = Quaternion.Slerp (this.transform.rotation, _obj.transform.rotation, Time.deltaTime * 4);
		
	}
}
