/*
 * End-to-end tests of the game's menu. Each test starts a fresh run through Run.New, either
 * directly or through ToMainMenu or ToMap, sometimes keeping PlayerPrefs. It then taps named
 * buttons or replays raw input events and checks MenuManager's static state, the
 * Buttonclick.enable gate, saved PlayerPrefs keys and object positions. Nearly every test ends by
 * checking that Host.Errors is 0. Where a test needs saved data, it clears PlayerPrefs first so
 * that only the keys it sets are present.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Pages are indexed into MenuManager.elements, and a page counts as shown when its object is
	/// active. Tapping Start hides page 0 and shows page 1.
	/// </summary>
	static bool Shown(int page) { return MenuManager.elements[page].active; }

	static GameObject Child(GameObject parent, string name)
	{
		// Only direct children are searched; the first match wins, and null is returned when no
		// child has the name.
		foreach (Transform t in parent.transform) if (t.name == name) return t.gameObject;
		return null;
	}

	static void ToMainMenu()
	{
		Run.New();
		Run.Tap("@Start");
	}

	// the first level won, then home: its level choice (page 8), and back to the Earth's map (page 6)
	static void ToMap()
	{
		ToMainMenu();
		Run.Tap("@Play", 5);
		LevelTests.BringDown();
		Run.Tap("@HomeButton", 30);
	}

	[Fact]
	public void TheStartReadsTheSavedGameAndAsksForARatingOnTheSecondStart()
	{
		// Clearing first means only these three keys exist. Score_6 holds semicolon-separated
		// values, so "900;0;" puts 900 in Score[6, 0].
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("NMoney", 120);
		PlayerPrefs.SetInt("NSuperBombs", 5);
		PlayerPrefs.SetString("Score_6", "900;0;");
		Run.New(keepPrefs: true);
		Assert.Equal(120, MenuManager.Money);
		Assert.Equal(5, MenuManager.Superbomb);
		Assert.Equal(900, MenuManager.Score[6, 0]);
		Assert.Equal(5, MenuManager._this.RenameButton1.IDtoOPEN);
		// The first start stores startcount 1. The rating dialog sits at y 0 only while it is
		// shown, so a nonzero y here means it was not asked for.
		Assert.Equal(1, PlayerPrefs.GetInt("startcount"));
		Assert.NotEqual(0f, GameObject.Find("RateDialog").transform.position.y);

		// The second start raises startcount to 2 and shows the dialog with all other buttons
		// disabled. Later moves the dialog away and enables the buttons again.
		Run.New(keepPrefs: true);
		Assert.Equal(2, PlayerPrefs.GetInt("startcount"));
		Assert.Equal(0f, GameObject.Find("RateDialog").transform.position.y);
		Assert.False(Buttonclick.enable);
		Run.Tap("@Later");
		Assert.NotEqual(0f, GameObject.Find("RateDialog").transform.position.y);
		Assert.True(Buttonclick.enable);
		Assert.Equal(0, Host.Errors);
	}

	/// <summary>
	/// The run adds one to the stored count, so 2 becomes 3 (not asked), 9 becomes 10 (asked), 10
	/// becomes 11 (not asked) and 19 becomes 20 (asked).
	/// </summary>
	[Theory]
	[InlineData(2, false)]
	[InlineData(9, true)]
	[InlineData(10, false)]
	[InlineData(19, true)]
	public void TheRatingIsAskedForOnTheSecondAndEveryTenthStart(int before, bool asked)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("startcount", before);
		Run.New(keepPrefs: true);
		Assert.Equal(asked, GameObject.Find("RateDialog").transform.position.y == 0f);
	}

	[Fact]
	public void AButtonOpensItsPageThroughTheFadeAndTheBackKeyGoesBack()
	{
		Run.New();
		// Mid-fade, the plane is active with a partial alpha and buttons are disabled. After 20
		// more frames the fade is done and page 1 is shown.
		Run.Tap("@Start", 4);
		Assert.True(MenuManager.FadePlane.active);
		float alpha = MenuManager.FadePlane.renderer.material.color.a;
		Assert.InRange(alpha, 0.01f, 0.99f);
		Assert.False(Buttonclick.enable);
		Run.Events("wait 20");
		Assert.False(MenuManager.FadePlane.active);
		Assert.True(Shown(1) && !Shown(0));
		Assert.True(Buttonclick.enable);

		foreach (string page in new[] { "Options", "Shop", "More" })
		{
			Run.Tap("@" + page);
			Assert.False(Shown(1));
			if (page == "More")
			{
				// The OpenURL request is checked through printed text, so Console.Out is swapped
				// for a StringWriter around the tap and then put back.
				var printed = new System.IO.StringWriter();
				var was = Console.Out;
				Console.SetOut(printed);
				Run.Tap("@Holidays");
				Console.SetOut(was);
				Assert.Contains("OpenURL: market://details?id=com.bratalin.dm3dholidays", printed.ToString());
			}
			Run.Events("back", "wait 20");
			Assert.True(Shown(1));
		}
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheExitPanelSlidesInAndOutAndQuitEndsTheRun()
	{
		ToMainMenu();
		// On the main menu, back slides the exit panel in: state 1, x between 1 and 1.6, buttons
		// off. A second back slides it out to x -50 or less.
		Run.Events("back", "wait 20");
		Assert.Equal(1, Exit.state);
		Assert.InRange(GameObject.Find("ExitPanel").transform.position.x, 1f, 1.6f);
		Assert.False(Buttonclick.enable);
		Run.Events("back", "wait 10");
		Assert.Equal(0, Exit.state);
		Assert.True(GameObject.Find("ExitPanel").transform.position.x <= -50f);
		Assert.True(Buttonclick.enable);
		Run.Tap("@ExitButton");
		Assert.Equal(1, Exit.state);
		Run.Tap("@Quit", 1);
		Assert.True(Host.QuitRequested);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AVolumeChangesByItsButtonsAndSliderAndIsKept()
	{
		ToMainMenu();
		Run.Tap("@Options");
		// Music starts at 16. One Less step gives 15, which sets the camera's AudioSource volume
		// to 0.75. Segment Q14 stays lit and Q15 goes dark.
		Assert.Equal(16, MenuManager.MusicLevel);
		GameObject music = GameObject.Find("MusicVolume");
		Run.Tap("@Less");
		Assert.Equal(15, MenuManager.MusicLevel);
		Assert.Equal(0.75f, Camera.main.GetComponent<AudioSource>().volume, 3);
		Assert.True(Child(music, "Q14").renderer.enabled);
		Assert.False(Child(music, "Q15").renderer.enabled);

		Camera cam = Camera.main;
		Vector3 line = GameObject.Find("Line").transform.position;
		// A press 3.9 units left of the slider line's centre, turned into screen coordinates,
		// drops the music to 0. The Options page's More button then raises it to 1.
		Vector3 left = cam.WorldToScreenPoint(line - new Vector3(3.9f, 0, 0));
		Run.Events("down " + left.x + " " + left.y, "wait 2", "up", "wait 2");
		Assert.Equal(0, MenuManager.MusicLevel);
		Run.Tap("@More");
		Assert.Equal(1, MenuManager.MusicLevel);

		GameObject sound = GameObject.Find("SoundVolume");
		// The sound control's own Less child is pressed through raw down and up events at its
		// screen position.
		Vector3 less = cam.WorldToScreenPoint(Child(sound, "Less").transform.position);
		Run.Events("down " + less.x + " " + less.y, "wait 2", "up", "wait 5");
		Assert.Equal(15, MenuManager.SoundLevel);
		// Leaving Options writes both levels to PlayerPrefs, and the restart at the end reads them
		// back.
		Run.Events("back", "wait 20");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicLevel"));
		Assert.Equal(15, PlayerPrefs.GetInt("SoundLevel"));

		Run.New(keepPrefs: true);
		Assert.Equal(1, MenuManager.MusicLevel);
		Assert.Equal(15, MenuManager.SoundLevel);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void VibrationTurnsOnAndOff()
	{
		ToMainMenu();
		Run.Tap("@Options");
		Run.Tap("@VibraOn");
		Assert.Equal(1, PlayerPrefs.GetInt("OnVibra"));
		Assert.Equal(GameObject.Find("On").transform.position.x, GameObject.Find("Select").transform.position.x, 1);
		Run.Events("back", "wait 20");
		// With vibration on, starting the first level prints "(vibrate)", so console output is
		// captured across the level.
		var printed = new System.IO.StringWriter();
		var was = Console.Out;
		Console.SetOut(printed);
		Run.Tap("@Play", 5);
		LevelTests.BringDown();
		Console.SetOut(was);
		Assert.Contains("(vibrate)", printed.ToString());

		// This is the second start, so startcount 2 brings up the rating dialog, and Later must
		// clear it before the menu can be used.
		Run.New(keepPrefs: true);
		Run.Tap("@Later");
		Run.Tap("@Start");
		Run.Tap("@Options");
		Assert.True(Vibration.OnVibra);
		Run.Tap("@VibraOff");
		Assert.Equal(0, PlayerPrefs.GetInt("OnVibra"));
		Assert.Equal(GameObject.Find("Off").transform.position.x, GameObject.Find("Select").transform.position.x, 1);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheMapMovesToAChosenCityAndOpensOnlyUnlockedOnes()
	{
		ToMap();
		Run.Events("back", "wait 30");
		Assert.True(Shown(6));
		Run.Tap("@PlayCity", 30);
		Assert.True(Shown(8));
		Run.Events("back", "wait 30");
		Planet earth = MenuManager.elements[6].GetComponent<Planet>();
		// City 2 is locked: choosing it moves the marker onto its zone, shows Block, greys its
		// icon and leaves PlayCity on page 6.
		Run.Tap("@CityZone2", 30);
		Assert.Equal(2, earth.Activecity);
		Assert.Equal(2, MenuManager.Level);
		Assert.Equal((Vector2)GameObject.Find("CityZone2").transform.position, (Vector2)GameObject.Find("Marker").transform.position);
		Assert.True(earth.Block.active);
		Assert.Equal(Color.gray, GameObject.Find("CityIcon2").GetComponent<MeshCreator>()._Color);
		Run.Tap("@PlayCity", 30);
		Assert.True(Shown(6));

		Run.Tap("@Unblock", 5);
		Assert.False(earth.Block.active);
		// Completing this purchase unlocks the city: the icon turns white and PlayCity now opens
		// page 8.
		Prime31.GoogleIABManager.CompletePurchase("unlock_alldm_locations");
		Assert.Equal(Color.white, GameObject.Find("CityIcon2").GetComponent<MeshCreator>()._Color);
		Run.Tap("@PlayCity", 30);
		Assert.True(Shown(8));
		Assert.Equal(0, Host.Errors);
	}

	// city 1 opens once cities 0 and 2 are open and done; the full version opens 5 and 4 when 6 and 8 are
	[Fact]
	public void CitiesOpenFromProgress()
	{
		// Fifteen entries of 1 mark every level of a city done; cities 0, 2, 6 and 8 get this
		// score.
		string done = "1;1;1;1;1;1;1;1;1;1;1;1;1;1;1;";
		PlayerPrefs.DeleteAll();
		foreach (string city in new[] { "0", "2", "6", "8" }) PlayerPrefs.SetString("Score_" + city, done);
		Run.New(keepPrefs: true);
		Prime31.GoogleIABManager.CompletePurchase("appdm");
		Assert.True(MenuManager.citiesActive[5] && MenuManager.citiesActive[4]);
		Run.Tap("@Start");
		Run.Tap("@Play");
		// Cities are opened by hand here. City 1 stays closed while city 2 is closed, and
		// EarthButton recomputes it once both are open.
		MenuManager.citiesActive[0] = true;
		Assert.False(MenuManager.citiesActive[1]);
		Run.Tap("@EarthButton");
		Assert.False(MenuManager.citiesActive[1]);
		Assert.False(GameObject.Find("CityIcon1"));
		Run.Events("back", "wait 20");
		MenuManager.citiesActive[2] = true;
		Run.Tap("@EarthButton");
		Assert.True(MenuManager.citiesActive[1]);
		Assert.True(GameObject.Find("CityIcon1"));
		// EnableCity stores one "1;" or "0;" per city, and its first 20 characters cover cities 0
		// to 9, leaving 3, 7 and 9 closed.
		Assert.Equal("1;1;1;0;1;1;1;0;1;0;", PlayerPrefs.GetString("EnableCity").Substring(0, 20));
		Assert.Equal(0, Host.Errors);
	}

	// the menu's page after a won level (9): next (113), play (84), the map (111), the shop (114)
	[Fact]
	public void ThePageAfterAWonLevelLeadsOn()
	{
		ToMap();
		// ActiveMenu shows page 9 directly, and the 20-frame wait lets its fade finish before the
		// tap.
		MenuManager.ActiveMenu(9);
		Run.Events("wait 20");
		Run.Tap("@Next");
		Assert.True(Shown(9));
		Assert.Equal(2, MenuManager.NLevel);
		Run.Tap("@ToShop");
		Assert.True(Shown(3));
		MenuManager.ActiveMenu(9);
		Run.Events("wait 20");
		Run.Tap("@Map");
		Assert.True(Shown(6));
		MenuManager.ActiveMenu(9);
		Run.Events("wait 20");
		Run.Tap("@PlayLevel", 5);
		Assert.False(MenuManager.IsMenuScene);
		Assert.Equal(2, GameManager._currentLevel);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheMoonWithoutTheFullVersionShowsItsBanner()
	{
		ToMap();
		// Going back from page 8 reaches page 6, and going back again reaches page 5.
		Run.Events("back", "wait 30", "back", "wait 30");
		Assert.True(Shown(5));
		// Without the full version, the Moon puts page 11 over page 5 and disables other buttons
		// until NoThanks.
		Run.Tap("@MoonButton");
		Assert.True(Shown(11) && Shown(5));
		Assert.False(Buttonclick.enable);
		Run.Tap("@NoThanks");
		Assert.False(Shown(11));
		Assert.True(Buttonclick.enable);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ANumberChosenAndReleasedOpensItsLevel()
	{
		ToMap();
		Assert.True(Shown(8));
		// The level-3 button opens level 3 at location 7; the Menu object is gone and GameManager
		// takes over.
		Run.Tap("@L3Mesh", 10);
		Assert.False(GameObject.Find("Menu"));
		Assert.True(GameObject.Find("GameManager"));
		Assert.Equal(3, GameManager._currentLevel);
		Assert.Equal(7, GameManager._currentLocation);
		Assert.Equal(3, Level.TotalBeams);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void Button501OpensTheFirstLevelWithItsTutorial()
	{
		ToMainMenu();
		Run.Tap("@Play", 5);
		Assert.False(MenuManager.IsMenuScene);
		Assert.Equal(1, GameManager._currentLevel);
		Assert.Equal(7, GameManager._currentLocation);
		Assert.Equal("Tutorial1(Clone)", GameManager.tutorialPlane.name);
		// Location 7's texture is used both for the level background and the level-choice preview.
		Assert.Equal(Prefabs._TextCities[7], GameObject.Find("BackGround").renderer.material.mainTexture);
		Assert.Equal(Prefabs._TextCities[7], MenuManager._this.Sl1.Preview.renderer.material.mainTexture);
		Assert.Equal(0, Host.Errors);
	}

	// a new calendar day pays 50 + 10 coins a day in a row, once
	[Theory]
	[InlineData(1, 4, 90)]
	[InlineData(3, 0, 50)]
	public void TheDailyBonusPaysOnANewDay(int daysAgo, int days, int coins)
	{
		// Days since the code's fixed epoch, in the same form as the stored BonusDay.
		int today = (int)(DateTime.Today - new DateTime(2000, 1, 1)).TotalDays;
		PlayerPrefs.DeleteAll();
		// Yesterday with a 3-day streak gives Days 4 and 50 + 10 × 4 = 90 coins. Three days ago
		// breaks the streak, giving Days 0 and 50 coins.
		PlayerPrefs.SetInt("BonusDay", today - daysAgo);
		PlayerPrefs.SetInt("BonusDays", 3);
		Run.New(keepPrefs: true);
		Run.Events("wait 5400");
		Run.Tap("@Start");
		Run.Tap("@Play", 40);
		Assert.Equal(days, Message.Days);
		// The starting money is 50, as the resume test shows, and the bonus is added to it.
		Assert.Equal(50 + coins, MenuManager.Money);
		Assert.Equal(1, Message.state);
		Assert.Equal(0.5f, GameObject.Find("BackPlane(Clone)").renderer.material.color.a, 3);

		Run.Tap("@Close", 40);
		Assert.Null(GameObject.Find("Banner1(Clone)"));
		Assert.Null(GameObject.Find("BackPlane(Clone)"));
		// Restarting the level leaves the money unchanged, so the bonus is paid once.
		Run.Tap("@ResetButton", 5);
		Assert.Equal(50 + coins, MenuManager.Money);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheBonusTimerRestartsOnResume()
	{
		Run.New();
		// After the same 5400-frame wait, a pause and resume restarts the timer: money stays 50
		// and no banner appears.
		Run.Events("wait 5400", "pause", "resume");
		Run.Tap("@Start");
		Run.Tap("@Play", 40);
		Assert.Equal(50, MenuManager.Money);
		Assert.Null(GameObject.Find("Banner1(Clone)"));
		Assert.Equal(0, Host.Errors);
	}
}
