/*
 * Relays bullet hits from a body-part collider to the parent EnemyScript, hiding the bullet's
 * first child renderer and its trail before doing so.
 */
using UnityEngine;

public class EnemyChild : MonoBehaviour 
{
 	 EnemyScript _enemy ;
    void Start()
    {
    
    }


    void Update()
    {
	
	}
    void OnTriggerEnter(Collider _obj)
    {
        if (_obj.transform.tag == "Bullet")
        {
	   		_obj.transform.GetChild(0).renderer.enabled = false;
	   		_obj.GetComponent<TrailRenderer>().enabled = false;
 	   		transform.GetComponentInParent<EnemyScript>().OnBulletHit(_obj.transform , rigidbody);
        }
    }
    public void BulletHit( bool headShot)
	{
			_enemy = transform.GetComponentInParent<EnemyScript>();
			_enemy.walk = false;
		// stop animation if headShot
		if(_enemy._parentAnimator != null) {
				// A head shot freezes the parent animator by setting its speed to zero, while any
				// hit stops walking.
				if(headShot){
					_enemy._parentAnimator.speed = 0;
				}
			}
	}
}
