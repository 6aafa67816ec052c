/*
 * Connects purchases and rewarded ads to the coin balance. Start subscribes the handlers to the ad
 * and billing events and initialises billing unless MenuManager.Amazon is set. StoreBuy starts a
 * purchase by product index, and purchaseSucceededEvent routes the returned ID either to an unlock
 * or to AddMoney. Each coin change ends in UpdateNumberOfMoney, which redraws the counters and
 * saves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;

public class StoreManager : MonoBehaviour {
	public static StoreManager _this;
	
	public static float SPtimerCheck;
	public static int _NumberOfBombBuy;
	public static coins _currentIDcoins;
	public AndroidJavaObject androidActivity;
	public static string appId = "YOUR_APP_ID";
	/// <summary>
	/// Indexed by (int)coins in StoreBuy and purchaseSucceededEvent, so its order has to follow the
	/// coins enum.
	/// </summary>
	public static string[] IDmarket = {"id_500dm_coins","id_1100dm_coins","id_3600dm_coins","id_8000dm_coins","id_20000dm_coins","unlock_alldm_locations","appdm"};
	public static string[] FreeIDAmazon = {"idfree_500dm_coins","idfree_1100dm_coins","idfree_3600dm_coins","idfree_8000dm_coins","idfree_20000dm_coins","unlock_alldm_locations","appdm"};
	private static string[] IDAmazon = {"id_500dm_coins","id_1100dm_coins","id_3600dm_coins","id_8000dm_coins","id_20000dm_coins","unlock_alldm_locations","appdm"};
	public static string message;
	private static Dictionary<string, int> ac;
	private static Dictionary<string, int> ad;
	/// <summary>
	/// onAdEndEvent pays 100 coins only while this is true, and onVideoViewEvent clears it for
	/// short views.
	/// </summary>
	public static bool VungleFlag=false;

	public void Awake(){
		_this = this;
	}
	private void Start() {
		VungleAndroidManager.onAdEndEvent += onAdEndEvent;
		VungleAndroidManager.onVideoViewEvent += onVideoViewEvent;
		PlayHavenManager.contentRequestFailedEvent += contentRequestFailedEvent;
		PlayHavenManager.contentWillDisplayEvent += contentWillDisplayEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		_currentIDcoins = coins._null;

		print ( "CallbackGameObjectName set to " + gameObject.name );
		if(MenuManager.Amazon) {
			// Amazon
		} else {
			// Market
			string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			GoogleIAB.init( key );
		}
	}

	private void Update () {
	}

	/// <summary>
	/// Adds the pack size named by productID to the balance. An unknown ID adds nothing but still
	/// flags a purchase and saves. For example, 200 coins plus "id_1100dm_coins" gives 1300.
	/// </summary>
	public static void AddMoney(string productID) {
		int helpmoney = MenuManager.Money;
		MenuManager.wasAnyInAppPurch = true;
		switch(productID) {
			case "id_500dm_coins":
				MenuManager.Money = helpmoney + 500;
				break;
			case "id_1100dm_coins":
				MenuManager.Money = helpmoney + 1100;
			break;
			case "id_3600dm_coins":
				MenuManager.Money = helpmoney + 3600;
			break;
			case "id_8000dm_coins":
				MenuManager.Money = helpmoney + 8000;
			break;
			case "id_20000dm_coins":
				MenuManager.Money = helpmoney + 20000;
			break;
		}
		
		UpdateNumberOfMoney();
	}

	/// <summary>
	/// Uses the same pack table but does not set wasAnyInAppPurch.
	/// </summary>
	public static void AddMoneyAmazon(string productID) {

		int helpmoney = MenuManager.Money;
		
		switch(productID) {
		case "id_500dm_coins":
			MenuManager.Money = helpmoney + 500;
			break;
		case "id_1100dm_coins":
			MenuManager.Money = helpmoney + 1100;
			break;
		case "id_3600dm_coins":
			MenuManager.Money = helpmoney + 3600;
			break;
		case "id_8000dm_coins":
			MenuManager.Money = helpmoney + 8000;
			break;
		case "id_20000dm_coins":
			MenuManager.Money = helpmoney + 20000;
			break;
		}		
		UpdateNumberOfMoney();
	}

	/// <summary>
	/// In the menu scene the store list hangs off elements[3], elsewhere off button 16. The balance
	/// is saved after the display update.
	/// </summary>
	public static void UpdateNumberOfMoney() {
		if(MenuManager.IsMenuScene)
			MenuManager.elements[3].GetComponent<DefineID>().ForInGO.GetComponent<StoreList>().UpdateDigits();
		else
			Prefabs._Buttons[16].GetComponent<StoreList>().UpdateDigits();
		Digits.Show();
		MenuManager.SaveVar();
		Message.UpdateMoneyBanner();
	}

	public static void StoreBuy(coins ID, int NumberOfBombToBuy) {
		BannerControl.SkipPlayHavenOnResume(true);
		_NumberOfBombBuy = NumberOfBombToBuy;
		Debug.Log(ID);
		// The Amazon branch starts nothing. Otherwise the coins value indexes IDmarket, so a value
		// past its seven entries throws.
		if(MenuManager.Amazon) {
				// Amazon
		} else {
				// Market
			GoogleIAB.purchaseProduct(IDmarket[((int)ID)]);
		}
	}

	public static void SponsorPay(SponsorPayActivity spay) {
	}

	/// <summary>
	/// Marks the full version, turns ads off and persists "VS" as 1. A city is unlocked only if all
	/// 15 stored scores of its row are non-zero: row 6 unlocks city 5, and row 8 unlocks city 4.
	/// </summary>
	public static void UnlockGame () {
		BannerControl.BannerUpHide(true);
		MenuManager.Version = true;
		MenuManager._AdAlways = false;
		PlayerPrefs.SetInt("VS", 1);
		MenuManager.LoadPrefsScore(6);
		MenuManager.LoadPrefsScore(8);
		bool check = true;
		for(int i=0;i<15;i++) {
			if(MenuManager.Score[6,i]==0) {
				check = false;
			}
		}
		if(check) {
			MenuManager.citiesActive[5] = true;
		}
		check = true;
		for(int i=0;i<15;i++) {
			if(MenuManager.Score[8,i]==0) {
				check = false;
			}
		}
		if(check) {
			MenuManager.citiesActive[4] = true;
		}
		MenuManager.SavePrefsCity();
		MenuManager.elements[6].GetComponent<Planet>().SetCity(1);
	}
	public static void contentWillDisplayEvent( bool showbool )
	{
		Debug.Log("contentWillDisplayEvent: "+ PlayHavenControl.currentplacement);
		// Only the "free_coin" placement pays, giving 100 coins each time its content is about to
		// show.
		if(PlayHavenControl.currentplacement == "free_coin") {
			MenuManager.Money +=100;
			UpdateNumberOfMoney();
		}
	}

	private void onAdEndEvent()
	{
		Debug.Log("onAdEndEvent");
		if(VungleFlag) {
			MenuManager.Money +=100;
			UpdateNumberOfMoney();
			VungleFlag = false;
		}
	}
	private void onVideoViewEvent( double watched, double length )
	{
		// A view under 95% of the length, or under 1, cancels the reward; for example, 28 of 30 is
		// about 93%.
		if(watched/length<0.95f || watched<1) {
			VungleFlag = false;
		}
		Debug.Log("onVideoViewEvent. watched: " + watched + ", length: " + length + " % "+ (watched/length).ToString());
	}

	private void purchaseSucceededEvent( string productID )
	{
		// Unlock products are matched first, and any other ID is treated as a coin pack.
		if(productID == IDmarket[(int)coins.dm_unlockLocations])
			Buttonclick.UnlockAllLocations();
		else if(productID == IDmarket[(int)coins.dm_buyapp])
			UnlockGame();
		else
			AddMoney(productID);
	}

	private void contentRequestFailedEvent( string placement, string error )
	{
		// Only a failed "free_coin" request reaches Win.NoConnect, but every failure is logged.
		if(placement=="free_coin") {
			Win.NoConnect();
		}
		Debug.Log( string.Format("contentRequestFailedEvent. placement: {0}, error: {1}", placement, error));

	}
}
