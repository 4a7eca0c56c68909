using UnityEngine;

public class moregames : MonoBehaviour {
	public GUITexture mg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
		if(mg.GetScreenRect().Contains(Input.mousePosition)){
			Debug.Log("mgm");
			Application.OpenURL("market://search?q=pub:Example Studio");
			}
		}
		
	}
}
