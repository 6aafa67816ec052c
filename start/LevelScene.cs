/*
 * Builds the level's object tree in code: a "GameManagers" root whose "GameManager" child carries
 * the game's manager components, the two cameras, the backdrop, ground, HUD, bomb panel, win panel
 * and unlock popup, and beside it a separately rooted store overlay. The pieces the scripts look
 * up are handed to the Prefabs component, above all a 17-slot Buttons array filled at fixed
 * indices. Templates for beams, bombs, explosions, red lines and tutorials are made through
 * Host.Prefab, so they sit outside the scene and act only as copies. Host.LoadAdditive runs Awake
 * only after the builder returns, so fields can be set after AddComponent.
 */
using UnityEngine;

// The Level scene as the game's scripts expect it (../shared/SCENES.md), built in code. Everything is
// under "GameManager", which puts itself away while the Menu is the loaded level, but the store overlay:
// only Fade shows and hides it, so the level's activation of "GameManagers" must not reach it.
public static class LevelScene
{
	/// <summary>
	/// Both cameras stand here, and the backdrop, store, win and unlock panels, texts and flash
	/// plane take its x and y so they sit in the middle of the view.
	/// </summary>
	static Vector3 View = new Vector3(11.37722f, 7.18f, 5f);

	public static void Create()
	{
		GameObject root = new GameObject("GameManagers");
		GameObject gm = Build.Obj("GameManager", root, 0, 0, 0, 1, 1);
		GameManager manager = gm.AddComponent<GameManager>();
		Prefabs prefabs = gm.AddComponent<Prefabs>();
		gm.AddComponent<ScreenEngine>();
		gm.AddComponent<BombManager>();
		gm.AddComponent<ButtonManager>();
		gm.AddComponent<ReadData>();
		gm.AddComponent<PlaySounds>();

		GameObject scene = Build.Obj("LevelScene", gm, 0, 0, 0, 1, 1);
		Build.Obj("SoundsExplosion", scene, 0, 0, 0, 1, 1);
		prefabs._WorldCamera = MakeCamera("WorldCamera", gm);
		prefabs._WorldCamera.gameObject.AddComponent<AudioSource>();
		prefabs._MainCamera = MakeCamera("ButtonCamera", gm);
		prefabs._MainCamera.orthographicSize = 7.9f;

		manager.BackGround = Build.Plane("BackGround", gm, View.x, View.y, -3, 1, 1);
		manager.BackGround.AddComponent<FonScale>().LevelScene = true;
		// With the cameras turned 180 degrees about y, screen left is world +x, so BGleft goes 8
		// to the +x side and BGright 8 to the -x side; at z -2.9 both lie just in front of the
		// backdrop at -3.
		Build.Plane("BGleft", gm, View.x + 8, View.y, -2.9f, 8f, 16f);
		Build.Plane("BGright", gm, View.x - 8, View.y, -2.9f, 8f, 16f);
		prefabs._AllBeams = Build.Obj("AllBeams", gm, 0, 0, 0, 1, 1).transform;
		// Centred at 1.3364944 - 0.5 with a height of 1, the box's top edge lands at 1.3364944,
		// and its width of 60 reaches far past both sides of the view.
		GameObject ground = Build.Obj("Ground", gm, View.x, 1.3364944f - 0.5f, -1, 60f, 1f);
		ground.AddComponent<BoxCollider>();
		// The two arrays pair in opposite orders: Levelbars[0] is the target bar and Text3D[0] the
		// height text.
		prefabs.Levelbars = new GameObject[] { Build.Plane("TargetBar", gm, 11f, 0, 0.05f, 14f, 0.1f), Build.Plane("HeightBar", gm, 11f, 0, 0.15f, 14f, 0.1f) };
		prefabs.Text3D = new TextMesh[] { TextAt("HeightText", gm), TextAt("TargetText", gm) };
		TextAt("Allert", gm).gameObject.AddComponent<Allert>();
		Build.Obj("Audio", gm, 0, 0, 0, 1, 1).AddComponent<AudioSource>();
		// The Menu's Prefabs keeps its flash plane in slot 0; here that slot stays null and the
		// level's plane takes slot 1.
		prefabs.FlashPlanes = new GameObject[] { null, Build.Plane("FlashPlaneLevel", gm, View.x, View.y, 4.5f, 30f, 20f) };

		GameObject timer = Build.Obj("Timer3Seconds", gm, 29f, 4f, 3f, 1, 1);
		DigitsAt(timer, "_timerint", 0, 0);

		GameObject glass = Build.Obj("MagnifyingGlass", gm, 0, 0, 2, 1, 1);
		MagnifyingGlass magnifier = glass.AddComponent<MagnifyingGlass>();
		magnifier._object = Build.Plane("Glass", glass, 0, 0, 0, 2f, 2f);
		magnifier._zoom = Build.Plane("Zoom", glass, 0, 0, -0.1f, 2f, 2f);
		magnifier._camera = Build.Obj("GlassCamera", glass, 0, 0, 2, 1, 1);

		// Slots: 0 to 3 the win panel's Replay, Levels, NextLevel and ToStore; 5 the store; 6
		// home; 7 the HUD; 8 the bomb panel; 9 and 10 the dynamite buttons; 11 fire; 12 and 16
		// both the same store list; 13 to 15 the panel's three offer buttons.
		GameObject[] buttons = new GameObject[17];
		GameObject hud = buttons[7] = Build.Obj("HUD", gm, 0, 0, 0, 1, 1);
		buttons[6] = MakeButton("HomeButton", hud, 0, "Map", "leftup");
		buttons[11] = MakeButton("FireButton", hud, 3, "explode", "leftdown");
		Build.Pulse(Build.Plane("FireGlow", buttons[11], 0, 0, 0.1f, 1.2f, 1.2f));
		MakeButton("ResetButton", hud, 4, "restart_button.png", "rightdown");
		MakeButton("SelectButton", hud, 9, "circle", "rightup");
		// Built with no alignment, then placed at y 14, just under the top edge of the level
		// camera's view (7.18 + 7.9 = 15.08).
		MakeButton("StoreButton", hud, 13, "shop", "").transform.position = new Vector3(View.x, 14f, 1);
		Build.AlignTo(DigitsAt(hud, "_money", 0, 0), "leftUp");
		Build.AlignTo(Build.Sprite("CoinMesh", hud, 0, 0, 1, 0.8f, 0.8f, "Coin", MeshCreator.Types.Easy, false), "leftDown");

		GameObject panel = buttons[8] = Build.Obj("Panel", gm, -1.638109f, 3.509604f, 0.5073027f, 1, 1);
		// The third number is the button id: 2 for the standard bomb and 1 for the super bomb, and
		// Dynamite also picks the icon by it.
		buttons[9] = Dynamite("StandardBomb", panel, 2, "_right", new Vector3(10.4f, -3.2f, 1), new Vector3(11.9f, -3.16f, 1.1f), new Vector3(9.6f, -3.47f, 1.1f));
		buttons[10] = Dynamite("SuperBomb", panel, 1, "_left", new Vector3(15.6f, -3.2f, 1), new Vector3(14.1f, -3.2f, 1.1f), new Vector3(15.1f, -3.47f, 1.1f));
		MakeButton("gift", panel, 5, "popup_bonus_button.png", "giftAlign");
		buttons[13] = MakeButton("+1bombButton", panel, 6, "AddDynButtonEn.png", "");
		buttons[14] = MakeButton("higherButton", panel, 7, "UpCondButtonEn.png", "");
		buttons[15] = MakeButton("SkipButton", panel, 8, "SkipLevelButtonEn.png", "");
		// MakeButton turns CreateNewMesh on for every button; only these three offer buttons are
		// set back to off.
		for (int i = 13; i <= 15; i++) buttons[i].GetComponent<Button>().CreateNewMesh = false;

		GameObject store = buttons[5] = Build.Obj("Store", null, View.x, View.y, 1.5f, 1, 1);
		store.AddComponent<Fade>();
		Build.Sprite("StoreBackMesh", store, 0, 0, 0.1f, 16f, 10f, "Banner3", MeshCreator.Types.hor, false);
		StoreList list = Build.Obj("StoreList", store, 0, 3, 0, 1, 1).AddComponent<StoreList>();
		list.MoneyDigits = Build.Sprite("MoneyMesh", list.gameObject, 3, 0, 0, 1f, 0.8f, "0", MeshCreator.Types.textlarge, true);
		list.BombDigits = Build.Sprite("BombsMesh", list.gameObject, -3, 0, 0, 1f, 0.8f, "0", MeshCreator.Types.textlarge, true);
		buttons[12] = buttons[16] = list.gameObject;
		// Codes 231 and 232 are the same ones the Menu's shop gives its Pack1 and Pack2.
		Build.Click("BuyPack1", store, 3, 0, -0.1f, 231, 0);
		Build.Click("BuyPack2", store, -3, 0, -0.1f, 232, 0);
		Build.Click("CloseStore", store, 0, -3, -0.1f, 207, 0);
		// Switching the whole tree off and then only the root back on leaves Fade on an active
		// root while every child stays hidden; in the other order the root would end inactive as
		// well.
		store.SetActiveRecursively(false);
		store.active = true;

		GameObject panelWin = Build.Obj("WinPanel", gm, View.x, View.y, 2, 1, 1);
		Win win = panelWin.AddComponent<Win>();
		Build.Sprite("WinBackMesh", panelWin, 0, 0, -0.1f, 12f, 10f, "Check", MeshCreator.Types.quad, false);
		win.Title = Build.Sprite("TitleMesh", panelWin, 0, 4, 0, 1.2f, 1f, "0", MeshCreator.Types.textmedium, true);
		win.LevelText = Build.Sprite("LevelMesh", panelWin, 0, 2.8f, 0, 0.8f, 0.8f, "0", MeshCreator.Types.textsmall, true);
		win.ScoreText = Build.Sprite("ScoreMesh", panelWin, 0, 1.6f, 0, 0.8f, 0.8f, "0", MeshCreator.Types.textmedium, true);
		win.CoinsText = Build.Sprite("CoinsMesh", panelWin, 0, 0.4f, 0, 0.8f, 0.8f, "0", MeshCreator.Types.textmedium, true);
		buttons[0] = Build.Click("Replay", panelWin, 4.5f, -2, 0, 40, 0).gameObject;
		buttons[1] = Build.Click("Levels", panelWin, 1.5f, -2, 0, 41, 0).gameObject;
		buttons[2] = Build.Click("NextLevel", panelWin, -1.5f, -2, 0, 42, 0).gameObject;
		buttons[3] = Build.Click("ToStore", panelWin, -4.5f, -2, 0, 43, 0).gameObject;
		Build.Click("Video", panelWin, 1.5f, -4, 0, 233, 0);
		Build.Click("FreeCoins", panelWin, -1.5f, -4, 0, 234, 0);

		GameObject unlock = Build.Obj("UnlockPopup", gm, View.x, View.y, 1.8f, 1, 1);
		unlock.AddComponent<Unlock>().Picture = Build.Sprite("PictureMesh", unlock, 0, 0, 0, 3f, 3f, "city_0", MeshCreator.Types.Easy, true);

		prefabs.Buttons = buttons;
		prefabs._beam = BeamPrefab();
		prefabs._bomb = new Bomb[] { BombPrefab("Bomb", BombID.Standart, 0.7f), BombPrefab("BigBomb", BombID.Super, 0.9f) };
		// Slot 0 is the small explosion (scale 60), slot 1 the big one (scale 100), and slot 2
		// only the "boom" object that carries the sound.
		prefabs.Explosion = new GameObject[] { ExplosionPrefab("explosion", 60), ExplosionPrefab("bigExplosion", 100), Host.Prefab("boom") };
		prefabs.Explosion[2].AddComponent<AudioSource>().clip = Build.Silence("boom", 1f);
		// Each Host.Prefab call makes its own "lines" holder, so the two red lines have separate
		// parents; the array keeps the planes, not their holders.
		prefabs.Lines = new GameObject[] { Build.Plane("RedLineRight", Host.Prefab("lines"), 0, 0, 0, 0.1f, 16f), Build.Plane("RedLineLeft", Host.Prefab("lines"), 0, 0, 0, 0.1f, 16f) };
		prefabs.Tutorials = new GameObject[3];
		for (int i = 0; i < 3; i++) prefabs.Tutorials[i] = Build.Plane("Tutorial" + (i + 1), Host.Prefab("tutorials"), 0, 0, 0, 6f, 3f);
		prefabs.banners = Build.Banners();
		prefabs.TextCities = Build.TextCities;
		prefabs.CitiesAudio = new AudioClip[5];
		for (int i = 0; i < 5; i++) prefabs.CitiesAudio[i] = Build.Silence("City" + i, 120f);
		prefabs._AudioFiles = new AudioClip[] { Build.Silence("fuse", 1f), Build.Silence("win", 2f), Build.Silence("fail", 2f) };
		prefabs.PlusMinus = new Texture2D[] { new Texture2D(64, 64), new Texture2D(64, 64) };
		prefabs._PlistFile = Build.Plists;
		prefabs.GamePlayMaterials = new Material[6];
		for (int i = 0; i < 5; i++) prefabs.GamePlayMaterials[i] = new Material(Shader.Find("Diffuse")) { mainTexture = new Texture2D(256, 256) };
		prefabs.GamePlayMaterials[5] = Build.Atlas;
	}

	/// <summary>
	/// Both cameras stand at View turned 180 degrees about y, so they look toward -z, where the
	/// backdrop at z -3 and the HUD near z 1 lie.
	/// </summary>
	static Camera MakeCamera(string name, GameObject parent)
	{
		Camera cam = Build.Obj(name, parent, View.x, View.y, View.z, 1, 1).AddComponent<Camera>();
		cam.transform.eulerAngles = new Vector3(0, 180, 0);
		cam.orthographicSize = 7.9f;
		return cam;
	}

	static TextMesh TextAt(string name, GameObject parent)
	{
		GameObject go = Build.Plane(name, parent, View.x, View.y, 1, 1, 1);
		return go.AddComponent<TextMesh>();
	}

	/// <summary>
	/// The id is both the object's name and Digits.IDs, as with "_money" or "_timerint".
	/// </summary>
	static GameObject DigitsAt(GameObject parent, string id, float x, float y)
	{
		GameObject go = Build.Sprite(id, parent, x, y, 1, 0.8f, 0.8f, "0", MeshCreator.Types.textlarge, true);
		go.AddComponent<Digits>().IDs = id;
		return go;
	}

	/// <summary>
	/// Every button starts as a 1.5 x 1.5 sprite of the given image, and the image name is kept
	/// again in ButtonNameForMesh.
	/// </summary>
	static GameObject MakeButton(string name, GameObject parent, int id, string sprite, string align)
	{
		GameObject go = Build.Sprite(name, parent, 0, 0, 1, 1.5f, 1.5f, sprite, MeshCreator.Types.EasyMir, true);
		Button b = go.AddComponent<Button>();
		b.ButtonID = id;
		b.CreateNewMesh = true;
		b.ButtonNameForMesh = sprite;
		b.Align = align;
		return go;
	}

	// a dynamite button with its counter and its icon beside it
	static GameObject Dynamite(string name, GameObject panel, int id, string digits, Vector3 at, Vector3 digitsAt, Vector3 iconAt)
	{
		GameObject go = MakeButton(name, panel, id, "left_dynamites.png", "");
		go.transform.localPosition = at;
		// The counter and icon are parented to the panel, not to the button, so this 2.5 x 1.3
		// stretch does not reach them.
		go.transform.localScale = new Vector3(2.5f, 1.3f, 1);
		Button b = go.GetComponent<Button>();
		b.GOinside = DigitsAt(panel, digits, digitsAt.x, digitsAt.y);
		// Id 2 (StandardBomb) gets "Bombpng"; any other id, as SuperBomb's 1, gets "Superbombpng".
		b.GOinside2 = Build.Sprite(name + "Icon", panel, iconAt.x, iconAt.y, iconAt.z, 0.8f, 0.8f, id == 2 ? "Bombpng" : "Superbombpng", MeshCreator.Types.Easy, false);
		return go;
	}

	static Beam BeamPrefab()
	{
		GameObject go = Host.Prefab("Beam");
		go.AddComponent<MeshFilter>();
		go.AddComponent<Renderer>();
		// The beam's own collider starts disabled, while the TouchZone child, 1.5 by 1, carries an
		// enabled collider of its own.
		go.AddComponent<BoxCollider>().enabled = false;
		Beam beam = go.AddComponent<Beam>();
		beam.touchZone = Build.Obj("TouchZone", go, 0, 0, 0, 1.5f, 1f);
		beam.touchZone.AddComponent<TouchBeamZone>();
		beam.touchZone.AddComponent<BoxCollider>();
		return beam;
	}

	static Bomb BombPrefab(string name, BombID type, float size)
	{
		GameObject go = Host.Prefab(name);
		// The size sets the bomb's width and height, 0.7 for the standard and 0.9 for the super
		// bomb, with a depth of 0.2.
		go.transform.localScale = new Vector3(size, size, 0.2f);
		go.AddComponent<MeshFilter>();
		go.AddComponent<Renderer>().material = new Material(Shader.Find("Diffuse"));
		Bomb bomb = go.AddComponent<Bomb>();
		bomb._bomb = type;
		bomb.Sign = Build.Plane("Sign", go, 0, 1f, 0.5f, 0.6f, 0.6f);
		return bomb;
	}

	// its picture: MeshCreator's "explode" of the atlas (the Menu's Prefabs serves it while the level is built)
	static GameObject ExplosionPrefab(string name, float scale)
	{
		GameObject go = Host.Prefab(name);
		go.AddComponent<MeshFilter>();
		go.AddComponent<Renderer>().material = Build.Atlas;
		go.AddComponent<Explosion>().SetMesh(5, new Rect(916, 545, 111, 112), scale, go);
		return go;
	}
}
