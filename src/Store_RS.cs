/*
 * Turns a tap on one of eight on-screen shop buttons into an app-store purchase. Each frame,
 * Update watches for a press of the primary mouse button, which also fires on touch, and passes
 * its screen position to MovementControl. MovementControl tests each button's rectangle and buys
 * the SKU at that button's index in the shared DaldaLorInApps list.
 */
using UnityEngine;

public class Store_RS : MonoBehaviour {
	
	/// <summary>
	/// In declared order, the buttons map to allSkus indices 0 through 7, so all eight must be
	/// assigned in the inspector.
	/// </summary>
	public GUITexture Btn_Buy_NoAds;
    public GUITexture Btn_Buy_MiniPack;
    public GUITexture Btn_Buy_BoosterPack;
    public GUITexture Btn_Buy_ProPack;
    public GUITexture Btn_Buy_SuperPack;
    public GUITexture Btn_Buy_MegaPack;
    public GUITexture Btn_Buy_UltraPack;
    public GUITexture Btn_Buy_SuperSurplusPack;
	
	

	// Use this for initialization

	void Start(){
		checkLocks();
		checkLocks();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			MovementControl(Input.mousePosition);
		}
	}
	
	void  MovementControl( Vector2 position  ){
    // Input.mousePosition and GetScreenRect both measure pixels from the bottom-left, so they
    // compare directly. Inactive buttons are skipped. Each test is independent, so a tap over two
    // overlapping active buttons buys both.
    if(Btn_Buy_NoAds.GetScreenRect().Contains(position) && Btn_Buy_NoAds.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[0]);
		}
		
		
    if(Btn_Buy_MiniPack.GetScreenRect().Contains(position) && Btn_Buy_MiniPack.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[1]);
		}
		
		if(Btn_Buy_BoosterPack.GetScreenRect().Contains(position) && Btn_Buy_BoosterPack.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[2]);
		}
		
		if(Btn_Buy_ProPack.GetScreenRect().Contains(position) && Btn_Buy_ProPack.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[3]);
		}
		if(Btn_Buy_SuperPack.GetScreenRect().Contains(position) && Btn_Buy_SuperPack.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[4]);
		}
		
		if(Btn_Buy_MegaPack.GetScreenRect().Contains(position) && Btn_Buy_MegaPack.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[5]);
		}
		
		if(Btn_Buy_UltraPack.GetScreenRect().Contains(position) && Btn_Buy_UltraPack.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[6]);
		}
		
		if(Btn_Buy_SuperSurplusPack.GetScreenRect().Contains(position) && Btn_Buy_SuperSurplusPack.gameObject.activeInHierarchy){
			print ("Btn_Buy_NoAdds Is Released");
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[7]);
		}
    }

	void checkLocks(){
		
	}
}
