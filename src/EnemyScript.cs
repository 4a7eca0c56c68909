/*
 * Drives one enemy. On enable it snaps to the ground below it, and on Start it loads or reuses a
 * theme character, registers with GameManager when one exists, freezes its ragdoll and sets
 * animator flags. Update patrols between the start point and _endPoint. ShootPlayer starts a timed
 * chain through AfterWalk or AfterIdle, KillPlayer and After that fails the level unless the enemy
 * dies first. OnBulletHit turns the enemy into a ragdoll, unregisters it and alerts the others.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	public GameObject BloodEffect;
	public Vector3 _startPoint;
	public bool walk;
	public bool kickDoor;
	public bool run;
	public bool sit;
	public Transform _endPoint;
	public Vector3 startingVelocity = Vector3.zero;
	public GameObject _characterPrefab;
	public int walkspeed;
	public Animator _parentAnimator;
	private bool moveBack;
	bool destroyed;
	float startDis;
	Animator _animator;
	bool dead;
	GameObject _character;
	void OnEnable() {
		RaycastHit _hit;
		// If the downward ray hits ground, the enemy sits 0.15 units above the hit point;
		// otherwise it stays where it was placed.
		if (Physics.Raycast (transform.position , -Vector3.up, out _hit)) {
						transform.position = _hit.point + new Vector3(0,0.15f,0);		
				}
	}

    void Start()
    {
		_parentAnimator = transform.GetComponentInParent<Animator>();
		if (walkspeed == 0) {
			walkspeed = 4 ;
		}

		if(StaticVariables.ThemeName == "Theme1"){
			_characterPrefab = Resources.Load ("Theme1Character") as GameObject;
		}else{
			_characterPrefab = Resources.Load ("Theme2Character") as GameObject;
		}
	
		if(GameManager._manager != null){
			  	GameManager._manager._enemys.Add(this);
	  		}
        // With no child, a new character is spawned and then parented, so it becomes child 0,
        // which is where _animator is read from below.
        if(transform.childCount == 0){
			
			_character = Instantiate(_characterPrefab , transform.position , Quaternion.identity) as GameObject;
		}else{
			_character = transform.GetChild(0).gameObject;
		}
		if (walk) {
			_character.transform.rotation = Quaternion.Euler(0,180,0);
		}

	  	_character.transform.parent = transform;
	  	transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
		Rigidbody[] rigidbodies	= gameObject.GetComponentsInChildren<Rigidbody>();
		// Rigidbodies start kinematic so the animator moves the body until a hit hands it to
		// physics.
		foreach(Rigidbody rig in rigidbodies) rig.isKinematic  = true;
        _startPoint = transform.position;
		_animator  = transform.GetChild(0).GetComponent<Animator>();
		if (walk) {	
			// The start-to-end distance tells Update when the walk back has reached the start
			// again.
			startDis = Vector3.Distance (transform.position  , _endPoint.position);
			_animator.SetBool ("Walk" , true);
		}
		if (run) {
			_animator.SetBool ("Run" , true);
		}
		if (kickDoor) {
			_animator.SetTrigger("KickDoor");		
		}
		if (sit) {
			_animator.SetBool ("Sit" , true);
		}
    
    }
	void Update () {
	// test Puppet slowly
		if (Input.GetKeyDown (KeyCode.D)) {
			Rigidbody[] rigidbodies	= gameObject.GetComponentsInChildren<Rigidbody>();
			foreach(Rigidbody rig in rigidbodies) rig.isKinematic  = false;
			_animator.enabled = false;
		}
	// is enemy is walking
		if (walk) {
			// The enemy walks toward _endPoint until within 5 units, then walks back toward
			// _startPoint while it is closer than startDis to _endPoint. For example, with
			// startDis 20 it turns at a distance of 5 and heads out again once 20 or more away.
			if(Vector3.Distance (transform.position , _endPoint.position)> 5  && 	!moveBack){
				transform.LookAt(new Vector3(_endPoint.position.x,transform.position.y,_endPoint.position.z));
				transform.Translate(Vector3.forward* Time.deltaTime * walkspeed);
		}
			else
			{
				moveBack = true ;
				if(Vector3.Distance (transform.position , _endPoint.position) < startDis ){
				transform.LookAt(new Vector3(_startPoint.x,transform.position.y, _startPoint.z));
				transform.Translate(Vector3.forward* Time.deltaTime * walkspeed);
				}else{
					moveBack = false;
				}
			}
		}
		if (dead) {
			Vector3 viewPos = Camera.main.WorldToViewportPoint(transform.position);
			// The corpse is removed once it leaves the left edge of the view, or the bottom edge
			// after CallDestroyed has run 4 seconds after the hit.
			if (viewPos.x <= 0 || (viewPos.y <= 0 && destroyed)) {
				Destroy(gameObject);
			}
		}
	}
    public void DestroyCharacter()
    {
        walk = false;
        run = false;
        Destroy(gameObject);
    }
    void SetIdleNumber()
    {
		Debug.Log("Called Idlenumber");
		int rand = Random.Range ( 0,10);
        _animator.SetInteger("IdleNumber", rand);
    }
    
    public void StopWalk()
    {
        CancelInvoke();
        walk = false;
    }
    public void ShootPlayer()
    {
	// Running or sitting enemies ignore the alert.
	if (run  || sit) {
		return;
	}
		_animator.SetTrigger ("Alert");
        if (walk)
        {
            walk = false;
            // After 4 seconds a walker either shoots, if the suspect level exceeds 100, or resumes
            // walking; an idle enemy always shoots after 3.3 seconds.
            Invoke("AfterWalk", 4f);
        }
        else
        {
            Invoke("AfterIdle", 3.3f);
        }
    }

    void AfterWalk()
    {
		// if enemy is already dead then return
		if(dead){return;}
        if (StaticVariables._suspectLevels > 100)
        {
            KillPlayer();
        }
        else
        {
            walk = true;
        }
    }
    void AfterIdle()
    {   
        KillPlayer();
    }
    public void KillPlayer()
    {
		// if enemy is already dead then return
		if(dead){return;}
		Vector3 _player = GameManager._manager._cameraController.transform.position;
		// The target is flattened to the enemy's height so the model only turns horizontally.
		_player.y = transform.position.y;
		transform.GetChild(0).LookAt(_player);
        _animator.SetBool("Walk", false);
        _animator.SetBool("Idle", false);
        _animator.SetBool("Shoot", true);
        walk = false;
        Invoke("After", 1f);
    }
    void After()
    {
        // The level fails one second after shooting, unless the enemy has died or the level is
        // already won.
        if (!dead && !GameManager._manager.levelWin)
        {
			StaticVariables.levelFailDetails = "You have been spoted";
			GameManager._manager.LevelFail();
        }
    }
   	public void OnBulletHit(Transform _pos , Rigidbody _hitRigidBody)
	{
		if (dead) {
			return ;		
		}

			AudioSource.PlayClipAtPoint(SoundManager._soundManager._characterFall , Vector3.zero);
			GameObject blood = Instantiate(BloodEffect , _pos.position, Quaternion.identity) as GameObject;
			blood.transform.parent = _hitRigidBody.gameObject.transform;
			Rigidbody[] rigidbodies	= gameObject.GetComponentsInChildren<Rigidbody>();
			// The ragdoll is freed and the animator disabled before the hit part is pushed at 50
			// units per second against the bullet's forward direction.
			foreach(Rigidbody rig in rigidbodies) rig.isKinematic  = false;
			_animator.enabled  = false;
			_hitRigidBody.velocity  = _pos.forward  *-50;
			Invoke("CallDestroyed" , 4);
			Dead ();
			dead  = true;
			GameManager._manager.AlertAllEnemy(transform.position ,  20);
			walk = false;
	}

	void CallDestroyed()
	{
		destroyed = true;
	}

	void Dead()
	{
		GameManager._manager._enemys.Remove(this);
		GameManager._manager._levelManager.CheckWin(gameObject.name);

	}
}
