/*
 * Shows native Android yes/no dialogs offering to remove ads, unlock all guns or unlock all
 * levels, and starts the matching purchase when the player taps Yes. A static show method records
 * the offer before opening the dialog. The listener callback, hooked only while the component is
 * enabled, reads it back to choose SKU 0, 8 or 9.
 */
using UnityEngine;

public class NativeAlertExample : MonoBehaviour
{
	/// <summary>
	/// Only the latest offer is kept, so if a second dialog opens before the first is answered,
	/// either Yes buys the second offer.
	/// </summary>
	public static string offer =string.Empty;
	string log = string.Empty;
	public static int gunsshowtimes;
	public static int levelshowtimes;
	public static int noadsshowtimes;
	
	#region Event Registration
	private void OnEnable()
	{
		NativeAlertListener.onFinish += OnAlertFinish;
		NativeAlertListener.onCancel += OnAlertCancel;
		
	}
	
	private void OnDisable()
	{
		NativeAlertListener.onFinish -= OnAlertFinish;
		NativeAlertListener.onCancel -= OnAlertCancel;		
	}
	#endregion
	#region Action hadlers
	private void OnAlertFinish(string clickedBtn)
	{
		if(clickedBtn == "Yes" && offer == "noads"){
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[0]);
		}
		if(clickedBtn == "Yes" && offer == "guns"){
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[8]);
		}
		if(clickedBtn == "Yes" && offer == "level"){
			GoogleIAB.purchaseProduct(DaldaLorInApps.Instance.allSkus[9]);
		}
		if(clickedBtn == "No"){
		}
}
	
	private void OnAlertCancel()
	{
		log += "\n Cancelled";
	}
	#endregion
	
	public static void ShowNoAdsAlert(){
		
		offer = "noads";
		NativeAlert.AndroidNativeAlert.ShowAlert(string.Empty, "Do you want to remove ads?", "Yes", "No");
		
	}
	
	public static void ShowGunsAlert()
	{
		offer = "guns";
		NativeAlert.AndroidNativeAlert.ShowAlert(string.Empty, "Do you want to unlock all Guns?", "Yes", "No");
		
	}
	
	public static void ShowLevelsAlert()
	{
		offer = "level";
		NativeAlert.AndroidNativeAlert.ShowAlert(string.Empty, "Do you want to unlock all levels?", "Yes", "No");
		
	}
	
	
	
}
