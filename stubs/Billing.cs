/*
 * Stand-ins for the app store's billing plug-in (GoogleIAB) and the game's list of product ids
 * (DaldaLorInApps). No purchase goes through here: every SKU asked for answers unpaid.
 */
using UnityEngine;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("store: " + sku + " was not bought");
	}
}

public class DaldaLorInApps
{
	public static readonly DaldaLorInApps Instance = new DaldaLorInApps();

	// 0 no ads, 1-7 the store's packs in the store's order, 8 all guns, 9 all levels.
	public string[] allSkus = { "noads", "minipack", "boosterpack", "propack", "superpack", "megapack", "ultrapack", "supersurpluspack", "allguns", "alllevels" };
}
