/*
 * Spins the object about its own up axis at speed degrees per second, 2000 when unset, stopping
 * after 7 seconds if stopAfterSomeTIme.
 */
using UnityEngine;

public class BulletRotate : MonoBehaviour {
	public float speed;
	public bool stopAfterSomeTIme;
	bool stopped;
	void Start () {
		if(speed==0){
			speed=2000;
		}
		if(stopAfterSomeTIme){
			Invoke("After",7);
		}
	}
	void After(){ 
		stopped=true;
		}
	
	// Update is called once per frame
	void Update () {
		if(stopped==false){
			transform.Rotate(Vector3.up, Time.deltaTime*speed);
		}
	}
}
