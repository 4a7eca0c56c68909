/*
 * Stand-ins for the ad service (DaldaLorAdsManager) and the ad SDK's client types (Appodeal). No
 * ad is shown: each request is printed.
 */
using UnityEngine;

public class DaldaLorAdsManager
{
	public static readonly DaldaLorAdsManager Instance = new DaldaLorAdsManager();

	public bool IsMoreGamesShowing;
	public bool IsExitShowing;

	public void ShowAd(GameState state) { Debug.Log("ads: show ad for " + state); }
	public void HideGplus() { Debug.Log("ads: hide the G+ button"); }
	public void LoadMarketURL() { Debug.Log("ads: open the market page"); }
	public void CloseMenuAd() { Debug.Log("ads: menu ad closed"); }
	public void Share() { Debug.Log("ads: share"); }
}

namespace AppodealAds.Unity.Common
{
	public interface IAppodealAdsClient { }
}

namespace AppodealAds.Unity.Android
{
	public class AndroidAppodealClient : AppodealAds.Unity.Common.IAppodealAdsClient { }
}
