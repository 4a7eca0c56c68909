using UnityEngine;

public class unlcktween : MonoBehaviour {
	public GUITexture unlck;
	// Use this for initialization
	void Start () {
	iTween.MoveTo(GameObject.Find("unlckallguns"),iTween.Hash("x",.04,"time",1.0f,"delay",.1,"easetype","easeOutQuart"));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
		if(unlck.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			
			print ("unlckguns");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[8]);
			}
		}
	}
}
