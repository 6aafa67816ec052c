/*
 * Sells super-bomb packs for coins through three parallel arrays indexed by pack; for example,
 * pack 2 adds 3 bombs for 250, or for 125 while SaleTime is on. After each purchase the store's
 * money display is refreshed.
 */
using UnityEngine;

public class ButtonBuy : MonoBehaviour {
	public static bool _enabled = true;
	static bool sale;
	static int[] Bombs = { 0, 1, 3, 5 };
	static int[] Prices = { 0, 100, 250, 400 };
	static int[] SalePrices = { 0, 50, 125, 200 };

	public static void SaleTime (bool on) {
		sale = on;
	}

	// a pack of super bombs for coins; without enough coins nothing is bought
	public static void Buy (GameObject button, int pack) {
		int price = sale ? SalePrices[pack] : Prices[pack];
		if (!_enabled || MenuManager.Money < price) return;
		MenuManager.Money -= price;
		MenuManager.Superbomb += Bombs[pack];
		StoreManager.UpdateNumberOfMoney();
	}

	public static string GetDeviceID () {
		return SystemInfo.deviceUniqueIdentifier;
	}
}
