/*
 * Plays levels as a player would, through taps on named objects, finger events at screen points
 * and waits, then checks beams, bombs, counters, camera, judging, scores, menus and gifts. The
 * helpers turn points on beams into screen coordinates of the world camera, so finger events land
 * on them. Every test ends by checking that Host.Errors is zero.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	// the first level (the tutorial location 7, system1.1): two columns under a roof
	static void OpenFirstLevel()
	{
		Run.New();
		Run.Tap("@Start");
		Run.Tap("@Play", 5);
	}

	// the first level won, then the next one that the saved scores of the location leave
	static void OpenNextLevel(string scores)
	{
		// Only this location's score list is kept; with "0;1;0;", winning the first level leads to
		// level 3.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Score_6", scores);
		Run.New(keepPrefs: true);
		Run.Tap("@Start");
		Run.Tap("@Play", 5);
		BringDown();
		Run.Tap("@NextLevel", 5);
	}

	static string At(Vector2 world)
	{
		return At(Prefabs.WorldCamera, world);
	}

	static string At(Camera camera, Vector3 world)
	{
		Vector3 p = camera.WorldToScreenPoint(world);
		// The point is formatted as "x y", the form the down and move events take.
		return p.x + " " + p.y;
	}

	internal static void PlaceOn(int beam, float along)
	{
		// A "wait n" event advances n frames: n-1 in its loop and one more after it.
		Run.Events("down " + At(GameManager._beams[beam].At(along)), "wait 3", "up", "wait 2");
	}

	// dynamite on the first two columns, fire, and the building settles
	internal static void BringDown()
	{
		PlaceOn(0, 0);
		PlaceOn(1, 0);
		Run.Tap("@FireButton", 240);
	}

	static int Beams()
	{
		int n = 0;
		// Destroyed beams test false, so only live ones are counted.
		foreach (Beam b in GameManager._beams) if (b) n++;
		return n;
	}

	[Fact]
	public void ALevelOpensWithItsBeamsBarsAndCounters()
	{
		OpenFirstLevel();
		// The first level starts with two columns and a roof.
		Assert.Equal(3, Beams());
		Beam column = GameManager._beams[0], roof = GameManager._beams[2];
		Assert.Equal(1.3364944f, column.collider.bounds.min.y, 3);
		Assert.Equal(11.37722f + 1.5f, column.transform.position.x, 3);
		// The roof lies at 90° and is 3.5 long, so its HalfLength is 1.75.
		Assert.Equal(90f, roof.transform.eulerAngles.z % 180f, 2);
		Assert.Equal(new Vector3(0.5f, 3.5f, 1f), roof.transform.lossyScale);
		// The target bar sits at heightP/2.05 and the building bar at the roof's top.
		Assert.Equal(ReadData.heightP / 2.05f, Prefabs._Levelbars[0].transform.position.y, 3);
		Assert.Equal(roof.collider.bounds.max.y, Prefabs._Levelbars[1].transform.position.y, 3);
		Assert.Equal("6", Prefabs._3DText[0].text);
		// Two standard and two super bombs are in stock.
		Assert.Equal(2, Digits.rightint);
		Assert.Equal(2, Digits.leftint);
		Assert.Equal(Prefabs._CitiesAudio[0], Prefabs.WorldCamera.GetComponent<AudioSource>().clip);
		Assert.True(Prefabs.WorldCamera.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(ProcessBomb.WaitForPlayer, GameManager._currentProcess);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AFingerOnABeamPlacesDragsAndDropsDynamite()
	{
		OpenFirstLevel();
		Beam column = GameManager._beams[0];
		// Touching the column places a bomb at once, so the stock drops from 2 to 1.
		Run.Events("down " + At(column.At(-1f)), "wait 3");
		Bomb bomb = GameManager.allBombs[0];
		Assert.Equal(1, BombManager.TotalStandartBombs);
		Assert.Equal(1, Digits.rightint);
		Run.Events("move " + At(column.At(0.5f) + new Vector2(0.2f, 0)), "wait 2");
		// The magnifying glass follows a dragging finger.
		Assert.True(MagnifyingGlass._this.gameObject.active);
		Assert.Equal(column.At(0.5f).y, MagnifyingGlass._this._camera.transform.position.y, 1);
		Run.Events("up", "wait 2");
		Assert.False(MagnifyingGlass._this.gameObject.active);
		Assert.Equal(0, bomb.currentIDBeam);
		Assert.Equal(column.At(0.5f).y, bomb.transform.position.y, 3);
		// Even with a 0.2 sideways offset, the drop snaps onto the column's centre line.
		Assert.Equal(column.transform.position.x, bomb.transform.position.x, 3);
		Assert.True(bomb.renderer.enabled);

		// At clamps -1.5 to the column's end, and the test expects alert text 2.
		Run.Events("down " + At(column.At(-1.5f)), "wait 3");
		Assert.Equal(Prefabs.AllertText[2], Allert._this.GetComponent<TextMesh>().text);
		Run.Events("up", "wait 2");

		// The bomb is dragged off the building into empty space.
		Run.Events("down " + At(column.At(0.5f)), "wait 3", "move " + At(new Vector2(11.4f, 12f)), "wait 3");
		Assert.False(bomb.renderer.enabled);
		Run.Events("up", "wait 2");
		Assert.False(bomb);
		// A bomb dropped off every beam is destroyed and returned to the stock.
		Assert.Equal(2, BombManager.TotalStandartBombs);
		Assert.Equal(0, Host.Errors);
	}

	// the ray's hits come in any order: the beam's zone behind another collider still takes the finger;
	// a touch is checked whatever the length of the buttons' list
	[Fact]
	public void AFingerFindsTheBeamBehindAnotherCollider()
	{
		OpenFirstLevel();
		Beam column = GameManager._beams[0];
		// A large collider one unit behind the column covers it.
		GameObject pane = new GameObject("Pane");
		pane.transform.position = column.transform.position + new Vector3(0, 0, 1);
		pane.transform.localScale = new Vector3(3, 10, 1);
		pane.AddComponent<BoxCollider>();
		PlaceOn(0, 0);
		Assert.Equal(0, GameManager.allBombs[0].currentIDBeam);
		((Prefabs)Object.FindObjectOfType(typeof(Prefabs))).Buttons = new GameObject[10];
		Assert.Equal(10, Prefabs._Buttons.Length);
		Assert.False(ScreenEngine.CheckCollisionFinger(0, pane, false, false, false, false));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void MetalTakesNoDynamiteAndFireWantsSome()
	{
		// This location's next level has a metal beam at index 2.
		OpenNextLevel("0;1;0;");
		Assert.Equal(3, GameManager._currentLevel);
		Assert.Equal("METAL", GameManager._beams[2]._Material);
		PlaceOn(2, 0);
		// Metal refuses the bomb and shows alert 1, which hides after its two seconds.
		Assert.Null(GameManager.allBombs[0]);
		Assert.Equal(Prefabs.AllertText[1], Allert._this.GetComponent<TextMesh>().text);
		Run.Events("wait 70");
		Assert.False(Allert._this.renderer.enabled);

		// Firing with no bombs placed shows alert 0 and keeps waiting.
		Run.Tap("@FireButton", 5);
		Assert.True(Allert._this.renderer.enabled);
		Assert.Equal(Prefabs.AllertText[0], Allert._this.GetComponent<TextMesh>().text);
		Assert.Equal(ProcessBomb.WaitForPlayer, GameManager._currentProcess);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheCameraZoomsPansAndResetsOnFire()
	{
		OpenFirstLevel();
		// Two fingers moving from 300 to 500 apart zoom in below size 7.
		Run.Events("down 300 300", "down2 600 300", "wait 2", "move 200 300", "move2 700 300", "wait 2", "up", "up2", "wait 3");
		float size = Prefabs.WorldCamera.orthographicSize;
		Assert.True(size < 7f);
		Vector3 before = Prefabs.WorldCamera.transform.position;
		// A one-finger drag to the right moves the camera to larger x and leaves the zoom alone.
		Run.Events("down 100 600", "wait 2", "move 300 550", "wait 2", "up", "wait 2");
		Assert.True(Prefabs.WorldCamera.transform.position.x > before.x);
		Assert.Equal(size, Prefabs.WorldCamera.orthographicSize);

		PlaceOn(0, 0);
		Run.Tap("@FireButton", 40);
		// Firing restores size 7.9 and the main camera's position.
		Assert.Equal(7.9f, Prefabs.WorldCamera.orthographicSize);
		Assert.Equal(Prefabs.MainCamera.transform.position, Prefabs.WorldCamera.transform.position);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void DynamiteBringsTheBuildingBelowTheTargetAndWins()
	{
		OpenFirstLevel();
		PlaceOn(0, 0);
		PlaceOn(1, 0);
		Run.Tap("@FireButton", 20);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		// Each column is cut into two pieces, so 4 pieces plus the roof make 5 beams.
		Assert.Equal(5, Beams());
		Run.Events("wait 220");
		Assert.True(GameManager.WinBool);
		Assert.True(Prefabs._Levelbars[1].transform.position.y < Prefabs._Levelbars[0].transform.position.y);
		// Judging stops time.
		Assert.Equal(0f, Time.timeScale);
		// The score is the gap between the bars times 300, rounded, so a gap of 1.5 scores 450.
		int delta = Mathf.RoundToInt((Prefabs._Levelbars[0].transform.position.y - Prefabs._Levelbars[1].transform.position.y) * 300f);
		Assert.Equal(delta, GameManager._currentscore);
		Assert.Equal(3, GameManager._currentcoins);
		// The 50 coins at the start plus the 3 won make 53.
		Assert.Equal(53, MenuManager.Money);
		Assert.Equal(delta, MenuManager.Score[6, 0]);
		Assert.StartsWith(delta + ";0;", PlayerPrefs.GetString("Score_6"));
		Assert.Equal(2, MenuManager.NextLevel);
		Assert.Equal(7.18f, GameObject.Find("WinPanel").transform.position.y, 2);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ASuperBombCutsEveryBeamInItsBlast()
	{
		OpenFirstLevel();
		Run.Tap("@SuperBomb", 3);
		Assert.Equal(1, BombManager.currentBombSelected);
		PlaceOn(0, 0);
		Assert.Equal(BombID.Super, GameManager.allBombs[0]._bomb);
		// The super stock drops from 2 to 1.
		Assert.Equal(1, BombManager.TotalSuperBombs);
		Run.Tap("@FireButton", 30);
		Assert.NotNull(GameObject.Find("bigExplosion(Clone)"));
		Beam lower = null;
		foreach (Beam b in GameManager._beams)
			if (b && b.transform.position.x > 12f && b.collider.bounds.min.y < 1.4f) lower = b;
		// The right column's lower piece keeps 0.4 of its length.
		Assert.Equal(2f - 1.6f, lower.transform.lossyScale.y, 2);
		Assert.Equal(4, Beams());
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheLevelIsLostAboveTheTargetOrPastARedLine()
	{
		OpenFirstLevel();
		PlaceOn(0, 0);
		// One bomb is not enough: the level is lost with no coins or score.
		Run.Tap("@FireButton", 240);
		Assert.False(GameManager.WinBool);
		Assert.Equal(0, GameManager._currentcoins);
		Assert.Equal(50, MenuManager.Money);
		Assert.Equal(0, MenuManager.Score[6, 0]);
		Run.Tap("@ToStore", 10);
		Run.Tap("@CloseStore", 10);
		// The button at index 2 is inactive after a loss, so the tap leaves the level at 1.
		Run.Tap(At(Prefabs.MainCamera, Prefabs._Buttons[2].transform.position), 5);
		Assert.Equal(1, GameManager._currentLevel);

		Run.Tap("@Replay", 5);
		// With the left line switched on at x -1, every beam reaching past it touches the red
		// zone.
		ReadData.checkLeft = 1;
		ReadData.left = -1f;
		Run.Tap("@FireButton", 60);
		Assert.True(GameManager.RedZoneTouched);
		Assert.False(GameManager.WinBool);
		Assert.Equal(ProcessBomb.Finish, GameManager._currentProcess);
		Assert.Equal(0, Host.Errors);
	}

	// the building still moving when the judging begins: three seconds more, counted on screen
	[Fact]
	public void TheThreeSecondTimerCountsDownAndJudges()
	{
		OpenFirstLevel();
		PlaceOn(0, 0);
		Run.Tap("@FireButton", 60);
		Assert.Equal(ProcessBomb.Destroying, GameManager._currentProcess);
		// The judge's countdown is forced to start from 3 seconds.
		GameManager.countdownActive = true;
		GameManager.judgeTimer = 3f;
		Run.Events("wait 2");
		Assert.Equal(3, Digits.timerint);
		Run.Events("wait 43");
		Assert.Equal(2, Digits.timerint);
		Assert.True(GameObject.Find("Timer3Seconds").transform.position.x < 29f);
		Assert.Equal(ProcessBomb.Destroying, GameManager._currentProcess);
		Run.Events("wait 50");
		Assert.Equal(ProcessBomb.Finish, GameManager._currentProcess);
		Assert.False(GameManager.WinBool);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ResetPutsTheSameBombsBackAfterFiringAndNoneBeforeOrOnAnotherLevel()
	{
		OpenFirstLevel();
		PlaceOn(0, 0.5f);
		Vector3 placed = GameManager.allBombs[0].transform.position;
		// Resetting before firing removes the bomb and returns it to the stock.
		Run.Tap("@ResetButton", 3);
		Assert.Null(GameManager.allBombs[0]);
		Assert.Equal(2, BombManager.TotalStandartBombs);

		PlaceOn(0, 0.5f);
		Run.Tap("@FireButton", 240);
		// Replaying after firing rebuilds 3 beams and puts the saved bomb back, taking it from the
		// stock again.
		Run.Tap("@Replay", 3);
		Assert.Equal(ProcessBomb.WaitForPlayer, GameManager._currentProcess);
		Assert.Equal(3, Beams());
		Assert.Equal(placed, GameManager.allBombs[0].transform.position);
		Assert.Equal(1, BombManager.TotalStandartBombs);
		Assert.Equal(1, Digits.rightint);

		Run.Tap("@HomeButton", 30);
		// On another level no bomb comes back and the counter shows the level's full dynamite
		// count.
		Run.Tap("@L3Mesh", 10);
		Assert.Equal(3, GameManager._currentLevel);
		Assert.Null(GameManager.allBombs[0]);
		Assert.Equal(ReadData.dynamitesCount, Digits.rightint);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void HomeSelectNextAndStoreButtons()
	{
		OpenFirstLevel();
		Run.Tap("@StoreButton", 10);
		// The store turns the fade on and switches off the button at index 0.
		Assert.Equal(1, Fade.state);
		Assert.True(Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF);
		Run.Tap("@CloseStore", 10);
		Assert.Equal(0, Fade.state);
		Assert.False(GameObject.Find("BuyPack1"));

		BringDown();
		Run.Tap("@NextLevel", 5);
		Assert.Equal(2, GameManager._currentLevel);
		Assert.Equal(ProcessBomb.WaitForPlayer, GameManager._currentProcess);

		Run.Tap("@HomeButton", 30);
		Assert.True(MenuManager.IsMenuScene);
		Assert.True(MenuManager.elements[8].active);
		Run.Tap("@L2Mesh", 10);
		Assert.Equal(2, GameManager._currentLevel);
		Run.Tap("@SelectButton", 30);
		Assert.True(MenuManager.elements[6].active);
		Assert.Equal(0, Host.Errors);
	}

	/// <summary>
	/// Levels 1 and 15 are unscored, so winning level 1 leads to 15.
	/// </summary>
	const string AllButTheLast = "0;1;1;1;1;1;1;1;1;1;1;1;1;1;0;";

	[Fact]
	public void AtALocationsEndTheNextOneOpensWithTheFullVersion()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Score_6", AllButTheLast);
		Run.New(keepPrefs: true);
		Prime31.GoogleIABManager.CompletePurchase("appdm");
		Assert.True(MenuManager.Version);
		Run.Tap("@Start");
		Run.Tap("@Play", 5);
		BringDown();
		Run.Tap("@NextLevel", 5);
		Assert.Equal(15, GameManager._currentLevel);
		BringDown();
		Assert.True(GameManager.WinBool);
		Assert.Equal(77, MenuManager.NextLevel);
		Assert.True(MenuManager.citiesActive[5]);
		Run.Tap("@NextLevel", 5);
		Assert.Equal(new Vector3(11.37722f, 7.18f, 1.8f), GameObject.Find("UnlockPopup").transform.position);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void WithoutTheFullVersionALocationsEndShowsItsBanner()
	{
		OpenNextLevel(AllButTheLast);
		BringDown();
		Assert.True(MenuManager.ShowFullBanner);
		// Without the full version, the next location stays locked.
		Assert.False(MenuManager.citiesActive[5]);
		Run.Tap("@SelectButton", 30);
		Assert.True(MenuManager.elements[11].active);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void EachGiftWorksOncePerLocation()
	{
		OpenFirstLevel();
		Run.Tap("@gift", 30);
		Assert.Equal(GiftButton.opening, ButtonManager._currentGiftState);
		Run.Tap("@+1bombButton", 30);
		// The gift adds one bomb, 2 to 3, and then closes.
		Assert.Equal(3, BombManager.TotalStandartBombs);
		Assert.Equal(GiftButton.closing, ButtonManager._currentGiftState);
		Run.Tap("@gift", 30);
		float target = Prefabs._Levelbars[0].transform.position.y;
		Run.Tap("@higherButton", 30);
		// The higher gift raises the target bar by 2.5.
		Assert.Equal(target + 2.5f, Prefabs._Levelbars[0].transform.position.y, 3);
		BringDown();
		// Winning records the gifts used on this location.
		Assert.Equal(1, PlayerPrefs.GetInt("Present_7"));

		Run.Tap("@NextLevel", 5);
		// On the next level of the same location, both gift buttons are off.
		Assert.False(ButtonManager._buttons[90]._enabled);
		Assert.False(ButtonManager._buttons[91]._enabled);
		Run.Tap("@gift", 30);
		Run.Tap("@+1bombButton", 30);
		// The +1 gift gives nothing now, so the stock stays at 2.
		Assert.Equal(2, BombManager.TotalStandartBombs);
		Run.Tap("@SkipButton", 30);
		// Skipping wins with a score of 1 and no coins, and clears the gift record.
		Assert.True(GameManager.WinBool);
		Assert.Equal(1, GameManager._currentscore);
		Assert.Equal(0, GameManager._currentcoins);
		Assert.Equal(0, PlayerPrefs.GetInt("Present_7"));
		Assert.Equal(0, Host.Errors);
	}
}
