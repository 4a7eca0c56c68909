using UnityEngine;

public class nodz : MonoBehaviour {
	public float i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		i+=0.006f;
		
		if(i>=2){
			gameObject.guiTexture.enabled=true;
		}
		
		if(i>=2){
			i=2f;
		}
		
	}
}
