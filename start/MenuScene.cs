/*
 * Builds the Menu scene in code: a "Menu" root carries the camera, a Prefabs component and, added
 * last, the MenuManager, and holds thirteen page slots of which all but slot 10 get an object
 * tagged with a DefineID equal to its index. Each page is filled with Build.Click objects whose
 * two trailing numbers are codes, while helper methods build the options, shop, planet maps and
 * level choice and hand back the pieces that Create wires into Prefabs and MenuManager. The exit
 * panel and rate dialog sit beside the pages, and a separate "Services" root carries
 * RotateScreen2, StoreManager and BannerControl.
 */
using UnityEngine;

// The Menu scene as the game's scripts expect it (../shared/SCENES.md), built in code.
public static class MenuScene
{
	public static void Create()
	{
		GameObject menu = new GameObject("Menu");
		// The camera sits at z -10 facing +z, so FONS at z 5 is the farthest layer and the flash
		// plane at -9.5 the nearest.
		GameObject cam = Build.Obj("Main Camera", menu, 0, 0, -10, 1, 1);
		cam.AddComponent<Camera>().orthographicSize = 5f;
		cam.AddComponent<AudioSource>().clip = Build.Silence("MenuMusic", 120f);
		Camera ext = Build.Obj("ExtCamera", menu, 0, 0, -10, 1, 1).AddComponent<Camera>();
		ext.enabled = false;

		Prefabs prefabs = menu.AddComponent<Prefabs>();
		prefabs.FlashPlanes = new GameObject[] { Build.Plane("FlashPlaneMenu", menu, 0, 0, -9.5f, 20f, 12f) };
		prefabs.FlashPlanes[0].active = false; // up only while a page changes, as MenuManager puts it up and away
		prefabs._PlistFile = Build.Plists;
		// Only slot 5 is filled, with the atlas, the same slot the level gives its atlas.
		prefabs.GamePlayMaterials = new Material[] { null, null, null, null, null, Build.Atlas };
		prefabs.TextCities = Build.TextCities;
		prefabs.Levelbars = new GameObject[2];
		// Both camera fields point at the one menu camera.
		prefabs._MainCamera = prefabs._WorldCamera = cam.GetComponent<Camera>();
		prefabs.banners = Build.Banners();
		Build.Plane("FONS", menu, 0, 0, 5, 1, 1).AddComponent<FonScale>();

		// Slot 10 gets no page and stays null.
		GameObject[] pages = new GameObject[13];
		for (int i = 0; i < 13; i++)
			if (i != 10)
			{
				pages[i] = Build.Obj(i == 6 ? "Earth" : i == 7 ? "Moon" : "Page" + i, menu, 0, 0, 0, 1, 1);
				pages[i].AddComponent<DefineID>().ID = i;
			}

		Build.Sprite("TitleMesh", pages[0], 0, 2, 0, 3f, 2f, "Title", MeshCreator.Types.Easy, false);
		Build.Click("Start", pages[0], 0, -2, 0, 0, 1);

		Buttonclick play = Build.Click("Play", pages[1], 0, 1.5f, 0, 501, 0);
		Build.Pulse(Build.Plane("PlayGlow", pages[1], 0, 1.5f, 0.5f, 2.4f, 1.2f));
		// The last number matches the page slot that shares the button's name: Options 2 and Shop
		// 3 here, EarthButton 6 and MoonButton 7 below.
		Build.Click("Options", pages[1], -3, -1, 0, 0, 2);
		Build.Click("Shop", pages[1], 0, -1, 0, 0, 3);
		Build.Click("More", pages[1], 3, -1, 0, 0, 4);
		Build.Click("ExitButton", pages[1], 6, -4, 0, 17, 0);
		Build.AlignTo(Build.Sprite("CoinMesh", pages[1], 0, 0, 0, 0.6f, 0.6f, "Coin", MeshCreator.Types.Easy, false), "leftdown");
		Build.AlignTo(Build.Sprite("AdsMesh", pages[1], 0, 0, 0, 0.6f, 0.6f, "Ads_icon", MeshCreator.Types.Easy, false), "leftup").AddComponent<Autodestroy>();
		Build.Sprite("BackMesh", pages[1], 6, 4, 0, 0.6f, 0.6f, "back.png", MeshCreator.Types.plistData, false);

		Options(pages[2]);
		Shop(pages[3]);

		Build.Click("Holidays", pages[4], -4, 1, 0, 54, 0);
		Build.Click("Lite", pages[4], 0, 1, 0, 55, 0);
		Build.Click("Implode", pages[4], 4, 1, 0, 56, 0);
		Build.Click("Test", pages[4], 0, -2, 0, 202, 0);

		Build.Click("EarthButton", pages[5], -3, 0, 0, 0, 6);
		Build.Click("MoonButton", pages[5], 3, 0, 0, 0, 7);

		// Earth gets 10 cities with icons city_0 to city_9, the Moon 7 with city_20 to city_26.
		prefabs.Buttons = new GameObject[] { Map(pages[6], 10, 0), Map(pages[7], 7, 20) };

		Select_level levels = Levels(pages[8]);

		Build.Click("PlayLevel", pages[9], 0, 2, 0, 84, 0);
		Build.Click("Map", pages[9], -4, 0, 0, 111, 0);
		Build.Click("Again", pages[9], 0, 0, 0, 112, 0);
		Build.Click("Next", pages[9], 4, 0, 0, 113, 0);
		Build.Click("ToShop", pages[9], -2, -2, 0, 114, 0);
		Build.Click("ToMap", pages[9], 2, -2, 0, 121, 0);

		Build.Sprite("FullBack", pages[11], 0, 0, -1, 10f, 7f, "0.1", MeshCreator.Types.ramka, false);
		Build.Click("NoThanks", pages[11], -4, -2, -1.5f, 60, 0);
		Build.Click("Offers", pages[11], 0, -2, -1.5f, 61, 0);
		Build.Click("BuyFull", pages[11], 4, -2, -1.5f, 62, 0);

		Build.Plane("PopupBack", pages[12], 0, 0, -1, 8f, 5f);
		Build.Click("PopupOk", pages[12], 0, -1.5f, -1.5f, 64, 0);

		// At x -50 the exit panel lies far outside the camera's view, whose half width is 5 × 960
		// / 640 = 7.5.
		GameObject exit = Build.Obj("ExitPanel", menu, -50, -1.6f, -2, 1, 1);
		exit.AddComponent<Exit>();
		Build.Sprite("ExitBack", exit, 0, 0, 0.1f, 6f, 4f, "rtop", MeshCreator.Types.ramkahor, false);
		Build.Click("No", exit, -1.5f, -1f, -0.1f, 18, 0);
		Build.Click("Quit", exit, 1.5f, -1f, -0.1f, 19, 0);
		Build.Click("RateApp", exit, -1.5f, 0.5f, -0.1f, 51, 0);
		Build.Click("Stay", exit, 1.5f, 0.5f, -0.1f, 52, 0);

		GameObject rate = Build.Obj("RateDialog", menu, 0, 0, -3, 1, 1);
		rate.AddComponent<Rate>();
		Build.Sprite("RateBack", rate, 0, 0, 0.1f, 6f, 4f, "frame", MeshCreator.Types.window, false);
		Build.Click("Later", rate, -1.5f, -1f, -0.1f, 65, 0);
		Build.Click("RateNow", rate, 1.5f, -1f, -0.1f, 66, 0);

		GameObject services = new GameObject("Services");
		services.AddComponent<RotateScreen2>();
		services.AddComponent<StoreManager>();
		services.AddComponent<BannerControl>();

		MenuManager manager = menu.AddComponent<MenuManager>();
		manager.PlayHavPlace = new string[] { "level_start", "level_end", "exit", "resume", "free_coin", "home" };
		manager.ExtCamera = ext;
		manager.RenameButton1 = play;
		manager.Sl1 = levels;
	}

	static void Options(GameObject page)
	{
		for (int v = 0; v < 2; v++)
		{
			GameObject control = Build.Obj(v == 0 ? "MusicVolume" : "SoundVolume", page, 0, 2.5f - v * 2.5f, 0, 1, 1);
			control.AddComponent<Volume>().Music = v == 0;
			// The 20 quanta run 0.4 apart from x -3.8 to 3.8 (q 19: -3.8 + 19 × 0.4), each 0.3
			// wide, inside the 8-wide line from -4 to 4.
			for (int q = 0; q < 20; q++)
				Build.Plane("Q" + q, control, -3.8f + q * 0.4f, 0, -0.1f, 0.3f, 0.8f).AddComponent<Define_Quan>().ID = q;
			Build.Plane("Line", control, 0, 0, 0, 8f, 1f).AddComponent<Line>();
			// The music and sound controls both use codes 71 and 72.
			Build.Click("Less", control, -5.5f, 0, 0, 71, 0);
			Build.Click("More", control, 5.5f, 0, 0, 72, 0);
		}
		GameObject vibration = Build.Obj("Vibration", page, 0, -3, 0, 1, 1);
		Vibration vibra = vibration.AddComponent<Vibration>();
		vibra.on_off_select = Build.Plane("Select", vibration, 0, 0, -0.1f, 1f, 1f);
		vibra.On = Build.Obj("On", vibration, 1, 0, 0, 1, 1);
		vibra.Off = Build.Obj("Off", vibration, -1, 0, 0, 1, 1);
		Build.Click("VibraOn", vibration, 3.5f, 0, 0, 10, 0);
		Build.Click("VibraOff", vibration, -3.5f, 0, 0, 11, 0);
	}

	static void Shop(GameObject page)
	{
		GameObject list = Build.Plane("ShopList", page, 0, 0, 0.5f, 14f, 6f);
		GameObject items = Build.Obj("ShopItems", page, 0, 0, 0, 1, 1);
		List scroll = list.AddComponent<List>();
		scroll.Scroollist = items.transform;
		scroll.back = Build.Click("NextItem", page, 6, -4, 0, 31, 0).gameObject;
		Build.Click("Pack1", items, 0, 0, 0, 231, 0).InScroolList = true;
		// Codes 231 and 232 match the level store's BuyPack1 and BuyPack2.
		Build.Click("Pack2", items, 13.5f, 0, 0, 232, 0).InScroolList = true;
		StoreList store = Build.Obj("ListShop", page, 0, 4, 0, 1, 1).AddComponent<StoreList>();
		store.MoneyDigits = Build.Sprite("MoneyMesh", store.gameObject, -4, 0, 0, 1f, 0.8f, "0", MeshCreator.Types.textlarge, true);
		store.BombDigits = Build.Sprite("BombsMesh", store.gameObject, 4, 0, 0, 1f, 0.8f, "0", MeshCreator.Types.textlarge, true);
		store.List = scroll;
		// This relies on Create's loop having put a DefineID on the page before Shop is called;
		// without it GetComponent gives null and this line throws.
		page.GetComponent<DefineID>().ForInGO = store.gameObject;
	}

	// a planet's page: its cities' tap zones and icons, the marker, the block over a locked city, play
	static GameObject Map(GameObject page, int cities, int firstIcon)
	{
		Planet planet = page.AddComponent<Planet>();
		for (int i = 0; i < cities; i++)
		{
			// Five per row, 3 apart from x -6, rows 3 apart down from y 2.5: city 7 sits at x = -6
			// + 2 × 3 = 0, y = 2.5 - 1 × 3 = -0.5, so 10 cities fill two full rows and 7 fill rows
			// of five and two.
			float x = -6 + (i % 5) * 3, y = 2.5f - (i / 5) * 3;
			Build.Sprite("CityIcon" + i, page, x, y, 0, 1f, 1f, "city_" + (firstIcon + i), MeshCreator.Types.Easy, false).AddComponent<Define_City2>().ID = i;
			Build.Sprite("CityZone" + i, page, x, y, -0.1f, 1.2f, 1.2f, "circle", MeshCreator.Types.Easy, false).AddComponent<Define_City>().ID = i;
		}
		Build.Plane("Marker", page, 0, 0, -0.2f, 0.5f, 0.5f).AddComponent<MoVeTarget>();
		planet.Block = Build.Plane("Block", page, 0, 0, -0.3f, 1.2f, 1.2f);
		// Unblock hangs off the block, 0.7 right and up of its centre.
		Build.Click("Unblock", planet.Block, 0.7f, 0.7f, -0.1f, 81, 0);
		planet.Play = Build.Click("PlayCity", page, 5, -4, 0, 0, 8);
		Build.Click("UnlockAllCities", page, -5, -4, 0, 201, 0);
		return page;
	}

	// the level choice: the numbers on a scroll list, the location's preview
	static Select_level Levels(GameObject page)
	{
		Select_level levels = page.AddComponent<Select_level>();
		levels.Preview = Build.Plane("Preview", page, 0, 3.5f, 0.5f, 4f, 2f);
		GameObject numbers = Build.Obj("Numbers", page, 0, 0, 0, 1, 1);
		for (int n = 1; n <= 15; n++)
			Build.Sprite("L" + n + "Mesh", numbers, -4 + ((n - 1) % 5) * 2, 1.5f - ((n - 1) / 5) * 1.5f, 0, 1f, 1f, n.ToString(), MeshCreator.Types.textmedium, false).AddComponent<Define_Number>();
		List scroll = Build.Plane("LevelList", page, 0, 0, 0.5f, 14f, 5f).AddComponent<List>();
		scroll.Scroollist = numbers.transform;
		scroll.back = Build.Plane("LevelsBack", page, -6, 4, 0, 1f, 1f);
		return levels;
	}
}
