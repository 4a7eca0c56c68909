/*
 * On start, deletes every saved PlayerPrefs key and value for the app.
 */
using UnityEngine;

public class DEL : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		PlayerPrefs.DeleteAll();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
