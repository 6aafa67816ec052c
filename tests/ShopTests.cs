using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// a new run with these coins saved from an earlier one
	static void NewRun(int coins)
	{
		// Cleared first, so only these two saved values survive into the run, which keeps
		// preferences.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("NMoney", coins);
		PlayerPrefs.SetInt("NSuperBombs", 2);
		Run.New(keepPrefs: true);
		// Lets the start's first frames run before the test acts.
		Run.Events("wait 5");
	}

	// the Earth's map (page 6), where the unlock of all locations (button 201) is sold
	static void ToEarth()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Score_6", "1;");
		Run.New(keepPrefs: true);
		Run.Tap("@Start");
		Run.Tap("@Play");
		Run.Tap("@EarthButton");
	}

	static void WinLevel1()
	{
		Run.Tap("@Start");
		Run.Tap("@Play", 30);
		LevelTests.BringDown();
		Assert.True(GameManager.WinBool);
	}

	// the text that MeshCreator writes on this object: the same glyphs as a fresh mesh of it
	static void Shows(string text, GameObject go)
	{
		// A fresh object given the same font mesh type, so only the text can differ between the
		// two meshes.
		GameObject probe = Host.Prefab("probe");
		probe.AddComponent<MeshFilter>();
		probe.AddComponent<Renderer>();
		probe.AddComponent<MeshCreator>();
		MeshCreator.SetMesh(text, probe, go.GetComponent<MeshCreator>().TypeMesh, Build.Atlas, false);
		// Guards the comparison below: two empty meshes would also be equal.
		Assert.True(probe.GetComponent<MeshFilter>().mesh.uv.Length > 0);
		Assert.Equal(probe.GetComponent<MeshFilter>().mesh.uv, go.GetComponent<MeshFilter>().mesh.uv);
	}

	static StoreList Shop { get { return MenuManager.elements[3].GetComponent<DefineID>().ForInGO.GetComponent<StoreList>(); } }

	static string Banner()
	{
		// Advertisementflag is private; its value is compared by its text.
		return typeof(BannerControl).GetField("Advertisementflag", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null).ToString();
	}

	// job 12: super bombs for coins in the menu's shop, its counters and its list
	[Fact]
	public void TheShopSellsSuperBombsForCoins()
	{
		NewRun(300);
		Run.Tap("@Start");
		Run.Tap("@Shop");
		Shows("300$", Shop.MoneyDigits);
		Shows("2", Shop.BombDigits);
		Run.Tap("@Pack1");
		// Pack 1 costs 100: 300 - 100 = 200 coins, 2 + 1 = 3 bombs, saved as well.
		Assert.Equal(200, MenuManager.Money);
		Assert.Equal(3, MenuManager.Superbomb);
		Assert.Equal(200, PlayerPrefs.GetInt("NMoney"));
		Assert.Equal(3, PlayerPrefs.GetInt("NSuperBombs"));
		Shows("200$", Shop.MoneyDigits);
		Shows("3", Shop.BombDigits);
		Run.Tap("@NextItem");
		Run.Tap("@Pack2");
		// Pack 2 costs 250, more than the 200 left, so nothing changes.
		Assert.Equal(200, MenuManager.Money);
		Assert.Equal(3, MenuManager.Superbomb);
		Assert.Equal(0, Host.Errors);
	}

	// job 12: the level's store overlay; what is bought there reaches the level's counters
	[Fact]
	public void TheLevelStoreSellsSuperBombsAndCloses()
	{
		NewRun(300);
		Run.Tap("@Start");
		Run.Tap("@Play", 30);
		Assert.Null(GameObject.Find("BuyPack1"));
		Run.Tap("@StoreButton");
		Assert.Equal(1, Fade.state);
		Shows("300$", Prefabs._Buttons[12].GetComponent<StoreList>().MoneyDigits);
		Run.Tap("@BuyPack2");
		// Pack 2: 300 - 250 = 50 coins, 2 + 3 = 5 bombs, and the level's counter follows.
		Assert.Equal(50, MenuManager.Money);
		Assert.Equal(5, MenuManager.Superbomb);
		Assert.Equal(5, BombManager.TotalSuperBombs);
		Shows("50$", Prefabs._Buttons[12].GetComponent<StoreList>().MoneyDigits);
		Run.Tap("@CloseStore", 40);
		Assert.Equal(0, Fade.state);
		Assert.Null(GameObject.Find("BuyPack1"));
		Shows("5", GameObject.Find("_left"));
		Shows("50$", GameObject.Find("_money"));
		Assert.Equal(0, Host.Errors);
	}

	// the prices of the three packs, and the sale's; exactly the price buys, a coin less does not
	[Theory]
	[InlineData(1, false, 100, 1)]
	[InlineData(2, false, 250, 3)]
	[InlineData(3, false, 400, 5)]
	[InlineData(1, true, 50, 1)]
	[InlineData(2, true, 125, 3)]
	[InlineData(3, true, 200, 5)]
	public void APackCostsItsPrice(int pack, bool sale, int price, int bombs)
	{
		Run.New();
		Run.Events("wait 2");
		ButtonBuy.SaleTime(sale);
		// One coin short first: neither the coins nor the two starting bombs change.
		MenuManager.Money = price - 1;
		ButtonBuy.Buy(null, pack);
		Assert.Equal(price - 1, MenuManager.Money);
		Assert.Equal(2, MenuManager.Superbomb);
		MenuManager.Money = price;
		ButtonBuy.Buy(null, pack);
		// At exactly the price all coins go; with the sale each price is halved, e.g. 250 becomes
		// 125.
		Assert.Equal(0, MenuManager.Money);
		Assert.Equal(2 + bombs, MenuManager.Superbomb);
		Assert.Equal(0, Host.Errors);
	}

	// Message 2 puts the sale on, its buttons buy at the sale's prices (a super bomb on a beam stays counted), button 15 ends it
	[Fact]
	public void TheSaleMessageSellsCheaperUntilNoThanks()
	{
		NewRun(300);
		Run.Tap("@Start");
		Run.Tap("@Play", 30);
		Run.Tap("@SuperBomb", 3);
		LevelTests.PlaceOn(0, 0);
		Message.Show(2);
		Run.Events("wait 20");
		Run.Tap("@Buy3");
		// Pack 3 at the sale's 200: 300 - 200 = 100, and 2 + 5 = 7 bombs; the level's counter is
		// one less, the bomb already placed.
		Assert.Equal(100, MenuManager.Money);
		Assert.Equal(7, MenuManager.Superbomb);
		Assert.Equal(6, BombManager.TotalSuperBombs);
		Shows("100$", Message._childrens[0]);
		Run.Tap("@NoSale", 40);
		Assert.Null(GameObject.Find("NoSale"));
		// At full price pack 1 takes all 100 coins left; at the sale's 50, 50 would remain, so
		// this proves the sale ended.
		ButtonBuy.Buy(null, 1);
		Assert.Equal(0, MenuManager.Money);
		Assert.Equal(0, Host.Errors);
	}

	// while the popup over the shop is up nothing is bought; its button or the back key ends that
	[Theory]
	[InlineData("down @PopupOk", "up")]
	[InlineData("back", "wait 1")]
	public void NothingIsBoughtWhileBuyingIsOff(string close, string then)
	{
		NewRun(300);
		Run.Tap("@Start");
		Run.Tap("@Shop");
		MenuManager.elements[12].SetActiveRecursively(true);
		ButtonBuy._enabled = false;
		// Buying is off while element 12 is up, so the 300 coins stay.
		Run.Tap("@Pack1");
		Assert.Equal(300, MenuManager.Money);
		Run.Events(close, then, "wait 10");
		Assert.False(MenuManager.elements[12].active);
		Assert.True(MenuManager.elements[3].active);
		// Closing the popup turns buying back on: 300 - 100 = 200.
		Run.Tap("@Pack1");
		Assert.Equal(200, MenuManager.Money);
		Assert.Equal(0, Host.Errors);
	}

	// button 31 moves the list one item on, and to the first after the last
	[Fact]
	public void NextGoesRoundTheShopList()
	{
		Run.New();
		Run.Tap("@Start");
		Run.Tap("@Shop");
		List list = GameObject.Find("ShopList").GetComponent<List>();
		foreach (int to in new int[] { 3, 4, 5, 1, 2 })
		{
			Run.Tap("@NextItem");
			Assert.Equal(to, list.TargPos);
			// Items lie 13.5 apart with item 2 at x = 0: item 3 is at -13.5, item 1 at 13.5; after
			// 5 comes 1.
			Assert.Equal((2 - to) * 13.5f, list.Scroollist.position.x);
		}
		Assert.Equal(0, Host.Errors);
	}

	// job 13: a purchase asked for stays unpaid; the store's completion unlocks and pays
	[Fact]
	public void APurchaseCountsOnlyWhenTheStoreCompletesIt()
	{
		ToEarth();
		Run.Tap("@UnlockAllCities");
		// Tapping only asks the store; nothing unlocks and no purchase is recorded until it
		// completes.
		Assert.False(MenuManager.citiesActive[0]);
		Assert.False(MenuManager.wasAnyInAppPurch);
		GoogleIABManager.CompletePurchase("unlock_alldm_locations");
		Assert.All(MenuManager.citiesActive, Assert.True);
		// All 20 cities saved as open.
		Assert.Equal(string.Concat(System.Linq.Enumerable.Repeat("1;", 20)), PlayerPrefs.GetString("EnableCity"));
		GoogleIABManager.CompletePurchase("id_3600dm_coins");
		// The 50 coins of a new run plus 3600.
		Assert.Equal(3650, MenuManager.Money);
		Shows("3650$", Shop.MoneyDigits);
		Run.Events("wait 5");
		Assert.Equal(0, Host.Errors);
	}

	// each coin pack's coins, from Google Play and from Amazon
	[Theory]
	[InlineData("id_500dm_coins", 500)]
	[InlineData("id_1100dm_coins", 1100)]
	[InlineData("id_3600dm_coins", 3600)]
	[InlineData("id_8000dm_coins", 8000)]
	[InlineData("id_20000dm_coins", 20000)]
	public void ACoinPackPaysItsCoins(string sku, int coins)
	{
		Run.New();
		Run.Events("wait 2");
		GoogleIABManager.CompletePurchase(sku);
		// A new run starts with 50 coins; Google Play pays once, Amazon again, e.g. 50 + 2 × 500 =
		// 1050.
		Assert.Equal(50 + coins, PlayerPrefs.GetInt("NMoney"));
		StoreManager.AddMoneyAmazon(sku);
		Assert.Equal(50 + 2 * coins, MenuManager.Money);
		Assert.Equal(0, Host.Errors);
	}

	// the full version: the banner's BuyFull stays unpaid; completed, the Moon opens; Earth's unlock
	[Fact]
	public void TheFullVersionOpensTheMoon()
	{
		Run.New();
		WinLevel1();
		// The won level's preferences are kept into a second run.
		Run.New(keepPrefs: true);
		Run.Tap("@Later");
		Run.Tap("@Start");
		Run.Tap("@Play");
		Run.Tap("@MoonButton");
		Assert.True(MenuManager.elements[11].active);
		Run.Tap("@BuyFull");
		// BuyFull closes the panel but the version stays unchanged until the store completes the
		// purchase.
		Assert.False(MenuManager.elements[11].active);
		Assert.False(MenuManager.Version);
		GoogleIABManager.CompletePurchase("appdm");
		Assert.True(MenuManager.Version);
		Run.Tap("@MoonButton");
		Assert.True(MenuManager.elements[7].active);
		Run.Events("back", "wait 20");
		Run.Tap("@EarthButton");
		Run.Tap("@UnlockAllCities");
		GameObject city = MenuManager.elements[6].GetComponent<Planet>().Cities2[0];
		// A locked city is drawn gray, an unlocked one white.
		Assert.Equal(Color.gray, city.GetComponent<MeshFilter>().mesh.colors[0]);
		GoogleIABManager.CompletePurchase("unlock_alldm_locations");
		Assert.All(MenuManager.citiesActive, Assert.True);
		Assert.Equal(Color.white, city.GetComponent<MeshFilter>().mesh.colors[0]);
		Run.Events("wait 5");
		Assert.Equal(0, Host.Errors);
	}

	// job 14: offline, the Win panel's video and free coins say so and pay nothing
	[Theory]
	[InlineData("@Video")]
	[InlineData("@FreeCoins")]
	public void VideoAndFreeCoinsNeedAConnection(string button)
	{
		Run.New();
		WinLevel1();
		int coins = MenuManager.Money;
		Shows("Level complete!", Win._this.Title);
		Run.Tap(button);
		Shows("No connection", Win._this.Title);
		Assert.Equal(coins, MenuManager.Money);
		// Tapping still counts as the first press though it paid nothing.
		Assert.True(Win.firstpress);
		Assert.Equal(0, Host.Errors);
	}

	// a video pays 100 coins once when seen to its end (95%, at least a second), else nothing
	[Theory]
	[InlineData(30, 30, 100)]
	[InlineData(28.5, 30, 100)]
	[InlineData(28, 30, 0)]
	[InlineData(0.9, 0.9, 0)]
	public void AVideoPaysWhenSeenToItsEnd(double watched, double length, int coins)
	{
		Run.New();
		WinLevel1();
		int before = MenuManager.Money;
		Run.Tap("@Video");
		StoreManager.VungleFlag = true; // what button 233 does online with a video, which the stand-in never has
		VungleAndroidManager.VideoViewed(watched, length);
		// Ended twice to show the 100 coins are paid once: 28.5 / 30 is 95%, 28 / 30 is not, and
		// 0.9 s is under a second though seen in full.
		VungleAndroidManager.AdEnded();
		VungleAndroidManager.AdEnded();
		Assert.Equal(before + coins, MenuManager.Money);
		Shows(MenuManager.Money + "$", Prefabs._Buttons[16].GetComponent<StoreList>().MoneyDigits);
		Assert.Equal(0, Host.Errors);
	}

	// PlayHaven: the free_coin placement pays 100 coins when its content displays, other placements nothing
	[Fact]
	public void FreeCoinsComeFromTheirPlacementOnly()
	{
		Run.New();
		WinLevel1();
		int before = MenuManager.Money;
		PlayHavenControl.CallPlace(4); // what button 234 does online
		Assert.Equal("free_coin", PlayHavenControl.currentplacement);
		Shows("No connection", Win._this.Title);
		// The title still says no connection; the coins come only from the displayed content.
		PlayHavenManager.ContentWillDisplay(true);
		Assert.Equal(before + 100, MenuManager.Money);
		Run.Tap("@NextLevel");
		Assert.Equal("level_start", PlayHavenControl.currentplacement);
		// The level's start placement is now current and pays nothing.
		PlayHavenManager.ContentWillDisplay(true);
		Assert.Equal(before + 100, MenuManager.Money);
		Assert.Equal(0, Host.Errors);
	}

	// the banner: down in the menu's pages, hidden, busy 1.5 s while it goes, then the next one up
	[Fact]
	public void TheBannerMovesBetweenItsStates()
	{
		Run.New();
		Run.Tap("@Start");
		Assert.Equal("Free", Banner());
		Run.Tap("@Shop");
		Assert.Equal("DOWN", Banner());
		Run.Events("back", "wait 20");
		Assert.Equal("hideDOWN", Banner());
		Run.Tap("@Play", 1);
		Assert.Equal("Busy", Banner());
		// With the tap's frames, the two waits bracket the end of the 1.5 s busy time.
		Run.Events("wait 38");
		Assert.Equal("Busy", Banner());
		Run.Events("wait 8");
		Assert.Equal("UP", Banner());
		Run.Tap("@StoreButton");
		Assert.Equal("hideUP", Banner());
		Run.Tap("@CloseStore", 40);
		Assert.Equal("UP", Banner());
		Assert.Equal(0, Host.Errors);
	}

	// no ads with the full version (unless SPU) or after any purchase: the map hid the banner, and
	// the page that shows it again (5) leaves it hidden
	[Theory]
	[InlineData("appdm", false, "Free")]
	[InlineData("appdm", true, "DOWN")]
	[InlineData("id_500dm_coins", true, "hideDOWN")]
	[InlineData("unlock_alldm_locations", false, "hideDOWN")]
	public void NoAdsAfterAPurchase(string sku, bool spu, string banner)
	{
		ToEarth();
		if (spu) MenuManager.SPUbool = true;
		GoogleIABManager.CompletePurchase(sku);
		Run.Events("wait 50", "back", "wait 20");
		Assert.Equal(banner, Banner());
		Run.Events("pause", "resume");
		// The resume ad is asked for only while ads are still on, the banner down.
		Assert.Equal(banner == "DOWN" ? "resume" : null, PlayHavenControl.currentplacement);
		Assert.Equal(0, Host.Errors);
	}

	// the resume ad, but not on the return from a purchase's dialog
	[Fact]
	public void TheResumeAdSkipsThePurchaseDialog()
	{
		ToEarth();
		Run.Tap("@UnlockAllCities");
		Run.Events("pause", "resume");
		// The return from the purchase's dialog shows no ad; the next resume does.
		Assert.Null(PlayHavenControl.currentplacement);
		Run.Events("pause", "resume");
		Assert.Equal("resume", PlayHavenControl.currentplacement);
		Assert.Equal(0, Host.Errors);
	}
}
