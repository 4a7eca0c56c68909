/*
 * Flies a fired bullet to its aim point while changing Time.timeScale for slow motion, then
 * reports back to GameManager. Shoot sets the destination, speed and move flag and makes the
 * bullet and its trail visible. Update walks the bullet there with MoveTowards, then keeps it
 * flying forward and restores normal time 1.5 seconds later. A trigger hit on a non-Enemy collider
 * alerts enemies within 100 units; a "Girl" hit also leads to a level fail.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	bool move;
	private Vector3 _movePoint;
	private Vector3 _startPoint;
	public float bulletSpeed;
	public bool setTime;
	public bool slowAtend;
	bool moveForward;
	public GameObject _smokeEffect;
	public Vector3 target;

	private float startTime;
	// Use this for initialization
	void Start () {
		_startPoint = transform.localPosition;
		// If Shoot already set move before Start, the bullet leaves at once; otherwise After
		// releases it after 0.12 seconds.
		if(move==false){
			Invoke("After",.12f);
		}
		// Reference time for the 8 second lifetime checked in Update.
		startTime=Time.time;
	}
	
	void After(){
		move=true;
		Time.timeScale=.8f;
	}

	// Update is called once per frame
	void Update () {
		if(move==true && moveForward==false)
		{
			transform.position = Vector3.MoveTowards(transform.position,_movePoint,Time.deltaTime*bulletSpeed);
			if(slowAtend){
				if(Vector3.Distance(transform.position,_movePoint)<30){

					if(Time.timeScale!=.05f && setTime==false && moveForward==false){
						setTime=true;
						// Invoke counts scaled time, so at a time scale of 0.05 this 0.12 second
						// delay lasts about 2.4 real seconds before After sets 0.8.
						Invoke("After",.12f);
						Time.timeScale=.05f;
					}
				}
			}
			// MoveTowards lands exactly on the point, so exact equality works; a hidden renderer
			// means a trigger hit already ended the flight.
			if(Vector3.Distance(transform.position,_movePoint)==0 && this.renderer.enabled==true)
			{
				moveForward=true;
				Invoke("AfterReach",1.5f);
			}
		}
		if(moveForward==true && this.renderer.enabled==true)
		{
			transform.Translate(Vector3.forward*Time.deltaTime*50);
		}

		// The bullet faces target, not _movePoint, every frame.
		Vector3 direction = target - this.transform.position;
		if (direction != Vector3.zero)
			
		{
			
			Quaternion toRotation = Quaternion.LookRotation(direction);
			
			transform.rotation =toRotation;
			
			Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * 5);
			
		}

		if(startTime+8<Time.time){
			Destroy(this.gameObject);
		}
	}
	void AfterReach(){
		Time.timeScale=1f;
		GameManager._manager.After();
	}

	public void Shoot(Vector3 _point,float _bulletSpeed,bool _move){
		_movePoint=_point;
		move=_move;
		this.renderer.enabled=true;
		transform.GetComponent<TrailRenderer>().enabled=true;
		bulletSpeed = _bulletSpeed;
	}

	public void ShootSomeWhere(Vector3 _point,float _bulletSpeed,bool _move){
		_movePoint=_point;
		move=_move;
		this.renderer.enabled=true;
		transform.GetComponent<TrailRenderer>().enabled=true;
		bulletSpeed = _bulletSpeed;
	}

	void OnTriggerEnter(Collider _obj){
		// Enemy-tagged colliders skip the smoke and the alert, but still end the flight below.
		if(_obj.transform.tag!="Enemy"){
			if(_obj.transform.tag=="Girl"){

				_obj.transform.parent.GetComponent<EnemyScript>().enabled=false;
				_obj.GetComponent<Animator>().SetBool("Dead",true);
				_obj.GetComponent<Animator>().SetBool("Walk",false);
				
				// Level fail waits 3 seconds so the death animation can play.
				Invoke("AfterLevelFail",3f);
			}else{
			Instantiate(_smokeEffect,transform.position,Quaternion.identity);
			}
				GameManager._manager.AlertAllEnemy(transform.position,100f);
		}
		// Turning off the collider stops further trigger calls from this bullet.
		this.collider.enabled=false;
		this.renderer.enabled=false;
		transform.GetChild(0).renderer.enabled=false;
		Invoke("AfterShotEnemy",0f);
	}
	void AfterShotEnemy(){
		GameManager._manager.After();
	}
	void AfterLevelFail(){
		// A win that comes first cancels the fail.
		if(GameManager._manager.levelWin==false){
			StaticVariables.levelFailDetails = "Killed an inocent";
			GameManager._manager.LevelFail();
		}
	}
}
