/*
 * Drives _lowrry forward at 10 units per second, from the start on level 10, or once an Enemy
 * enters this trigger; that entry also destroys the enemy's character and disables the trigger.
 */
using UnityEngine;

public class LowrryTrigger : MonoBehaviour {
	
	public GameObject _lowrry;
	public bool moveLowry;
	
	void Start()
	{
		if(StaticVariables._levelNumber == 10)
		{
			moveLowry = true;
		}
	}
	// Update is called once per frame
	void Update () {
	
	
		if(moveLowry)
		{
			_lowrry.transform.Translate(Vector3.forward * Time.deltaTime * 10);
		}
	}
	
	void OnTriggerEnter(Collider _obj)
	{		
		if(_obj.tag == "Enemy")
		{
			this.collider.enabled = false;
			_obj.transform.GetComponentInParent<EnemyScript>().DestroyCharacter();
			moveLowry = true;
		}
	}
}
