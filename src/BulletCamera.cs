/*
 * Points a camera at the current bullet in one of several follow styles chosen by _cameraEffect.
 * SetTheValues takes GameManager's current bullet as target, can snap the camera into place,
 * passes the slow-at-end flag to the bullet and starts effects 6 and 8 at a time scale of 0.05.
 * After restores normal time, multiplies the bullet speed by 20 and switches to the chase style
 * Effect1. SetBackValues restores the position, effect, smooth and distance captured in Start and
 * deactivates the camera object. Keys 1 to 4 switch styles while playing.
 */
using UnityEngine;

public class BulletCamera : MonoBehaviour {
	public Transform target;

	public float smooth = .01f;
	public float distance = 25;
	float yVelocity = 0.0F;
	float xVelocity = 0.0F;
	float zVelocity = 0.0F;

	public float yOffset;	
	public float speed;
	
	private Vector3 _pos;
	private CameraFollowEffects _effect;
	public CameraFollowEffects _cameraEffect;

	public bool setFirstFrame;
	public bool normalEffect;
	public bool _slowAtEnd;
	float smoothStart;
	float distanceStart;

	void Start(){
		_pos=transform.position;
		_effect=_cameraEffect;
		// Saved so SetBackValues can undo the smooth 10 and distance 30 that After sets.
		smoothStart=smooth;
		distanceStart=distance;
	}
	void SetBackValues(){
		transform.position=_pos;
		_cameraEffect=_effect;
		gameObject.SetActive(false);
		smooth=smoothStart;
		distance=distanceStart; 
	}
	void SetTheValues(){
		target=GameManager._manager._currentBullet.transform;
		if(setFirstFrame==true){
			SetForFirstTime();
		}
		if(_slowAtEnd){
			target.gameObject.GetComponent<Bullet>().slowAtend=_slowAtEnd;
		}
		if(_cameraEffect==CameraFollowEffects.Effect6 || _cameraEffect==CameraFollowEffects.Effect8){
			Time.timeScale=.05f;
		}
		if(normalEffect){
			// Invoke counts scaled time, so a lowered time scale stretches this 2.5 second wait.
			Invoke("After",2.5f);
		}
	}
	void SetForFirstTime(){
		float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);

		Vector3 position = target.position;
		// The offset turns about world y by yAngle: with yAngle 90 and distance 25,
		// (0,yOffset,-25) becomes (-25,yOffset,0) from the bullet.
		position += Quaternion.Euler(0, yAngle, 0) * new Vector3(0, yOffset,-distance);
		transform.position = position;
		transform.LookAt(target);
	}
	void After(){
		Time.timeScale=1;
		target.gameObject.GetComponent<Bullet>().bulletSpeed*=20;
		smooth=10;
		distance=30;
		_cameraEffect=CameraFollowEffects.Effect1;
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.Alpha1)){
			_cameraEffect=CameraFollowEffects.Effect1;
		}
		if(Input.GetKeyDown(KeyCode.Alpha2)){
			_cameraEffect=CameraFollowEffects.Effect2;
		}
		if(Input.GetKeyDown(KeyCode.Alpha3)){
			_cameraEffect=CameraFollowEffects.Effect3;
		}
		if(Input.GetKeyDown(KeyCode.Alpha4)){
			_cameraEffect=CameraFollowEffects.Effect4;
		}		
		if(_cameraEffect==CameraFollowEffects.Effect1){
			float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
			Vector3 position = target.position;
			position += Quaternion.Euler(0, yAngle, 0) * new Vector3(0, yOffset,-distance);
			transform.position = position;
			transform.LookAt(target);
		}
		if(_cameraEffect==CameraFollowEffects.Effect2){
			transform.LookAt(target);
			// Narrows the view by 50 degrees per second and holds it at 5.
			if(camera.fieldOfView >5){
				camera.fieldOfView -= Time.deltaTime*50;
			}
			else{
				camera.fieldOfView =5;
			}
		}

		if(_cameraEffect==CameraFollowEffects.Effect3){
			var lookPos = target.transform.position-transform.position;
			var rotation = Quaternion.LookRotation(lookPos);
			
			// In this style the camera stays in place and only turns toward the bullet.
			transform.rotation=Quaternion.Slerp(transform.rotation, rotation, speed*Time.deltaTime);
		}
		if(_cameraEffect==CameraFollowEffects.Effect4){

			// With the default smooth of 0.01 the smooth time is 0.00001 seconds, so each axis
			// reaches the bullet almost at once.
			var smoothX = Mathf.SmoothDamp(transform.position.x,target.position.x, ref xVelocity,smooth/1000);
			var smoothY = Mathf.SmoothDamp(transform.position.y,target.position.y, ref yVelocity,smooth/1000);
			var smoothZ = Mathf.SmoothDamp(transform.position.z,target.position.z, ref zVelocity,smooth/1000);

			// The camera sits 2 times yOffset along -x, yOffset up and yOffset along -z from the
			// smoothed point.
			transform.position = new Vector3(smoothX-yOffset*2,smoothY+yOffset,smoothZ-yOffset);
			transform.LookAt(target);
		}

		if(_cameraEffect==CameraFollowEffects.Effect5){
			// Like Effect1, but the offset turns about world z by the bullet's roll.
			float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.z, target.eulerAngles.z, ref yVelocity, smooth);
			
			Vector3 position = target.position;
			position += Quaternion.Euler(0, 0, yAngle) * new Vector3(0, yOffset,-distance);
			transform.position = position;
			transform.LookAt(target);
		}
		if(_cameraEffect==CameraFollowEffects.Effect6){
			// Moves toward a point half distance left, yOffset up and distance behind in world
			// axes; the step is deltaTime times smooth.
			transform.position=Vector3.Lerp(transform.position,target.transform.position+new Vector3(-distance/2,yOffset,-distance),Time.deltaTime*smooth);
			transform.LookAt( target.position );
		}
		if(_cameraEffect==CameraFollowEffects.Effect7){
			float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.z, target.eulerAngles.z, ref yVelocity, smooth);
			
			Vector3 position = target.position;
			// Places the camera distance units along +z (turned by the bullet's roll) and looks
			// back at a point yOffset above the bullet.
			position += Quaternion.Euler(0, 0, yAngle) * new Vector3(0, 2,distance);
			transform.position = position;
			transform.LookAt( target.position+new Vector3(0,yOffset,0));
		}
		if(_cameraEffect==CameraFollowEffects.Effect8){
			// Checks target for null because Bullet destroys itself after 8 seconds.
			if(target!=null){
				transform.position=Vector3.Lerp(transform.position,target.transform.position+new Vector3(-distance/2,yOffset,-distance),Time.deltaTime*smooth);
				transform.LookAt( target.position );
			}
		}
	}
}
