using UnityEngine;

public class unlckalllvls : MonoBehaviour {
	public GUITexture unlockalllevels;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(unlockalllevels.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			
			print ("unlckalllevels");

				GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[9]);

			}
		
	}
}
