/*
 * Runs the game's menu: static arrays hold the registered menu pages and cities, and scores,
 * unlocked cities, currency and audio levels are stored in PlayerPrefs, the lists as
 * semicolon-separated strings. To change page, ActiveMenu records the target and raises
 * TriggerFadePlane. Later Update frames enable the extra camera, show the fade plane and activate
 * the page. They then count FadeTimer down while lowering the plane's alpha, and call
 * ActiveMenuFinish once it drops below zero. Other scripts must register pages through AddElement
 * before Start reads elements[6] and elements[7]. OpenLevelScene hands control to the GameManager
 * object and deactivates the menu.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class MenuManager : MonoBehaviour
{

	#region Enums
	public enum MeshNum  { IconList=4, Beam=3, Digits=1 }
	#endregion

	#region Public Fields
	public static bool Version = false;
	public GameObject GameSelectMode;
	public static bool ActiveTrans = false;
	public static GameObject[] elements = new GameObject[20];
	public static DefineID[] elementsMesh = new DefineID[20];
	public static GameObject[] cities = new GameObject[20];
	public static bool[] citiesActive = new bool[20];
	/// <summary>
	/// Rows are locations, indexed as (EarthMoon - 1) * 10 + Level; columns are level slots. A zero
	/// entry means that level has no score yet, and completion checks look only at the first 15
	/// columns.
	/// </summary>
	public static int[,] Score = new int[20, 20];
	public static float FadeTimer = 0;

	public static int recdepth=0;

	public static float TimeFade = 0.5f;
	public static float SpeedFadeLoading;
	#endregion

	#region Private Fields
	private int IDtoOpen;
	/// <summary>
	/// NextID is the page shown or being faded to; the Escape handling in Update switches on it.
	/// </summary>
	public static int OldID = 0, NextID = 0;
	public Select_level Sl1;
	private static float inc;
	public static MenuManager _this;
	private static Planet earthMap = new Planet();
	private static Planet moonMap = new Planet();
	#endregion

	public static int FuturePageMenu = 0;
	public static float SpeedDevice;
	public float TimerFlashOpeningLevel;
	#region save vars
	public static string tempstring3;
	public static float t1 = 0, t2 = 0, t3 = 0, t4 = 0, timerVungle1 = 0;
	public static System.Collections.ArrayList MeshName = new System.Collections.ArrayList();
	public bool _Amazon;
	/// <summary>
	/// Reads through _this, so it can only be used after Awake has assigned _this.
	/// </summary>
	public static bool Amazon { get { return _this._Amazon; } }
	public static bool FadeActive = false;
	public static bool MustLoading = true;
	public static bool IsMenuScene = true;
	public static bool ShowFullBanner = false;
	public static float timerfromrestore = 0;
	public UnityEngine.Camera ExtCamera;
	public Buttonclick RenameButton1;
	public static bool TriggerFadePlane = false;
	public static bool TriggerFadeUpdate = false;

	public static GameObject FadePlane;
	public static bool SPUbool = false;
	public bool Paid;
	public bool AdAlways;
	public bool enableIaB;
	public int extraM;

	public static int _extraM;
	public static bool _enableIaB;
	public static bool _AdAlways = false;

	/// <summary>
	/// Saved strings end with ';', so splitting them leaves an empty last piece, which the loaders
	/// skip or ignore.
	/// </summary>
	public static char[] delim = {';','\n'};

	public string[] PlayHavPlace;

	public FadeFlash _currentFadeFlash = FadeFlash.STOP;

	public static string[] PlayHavenPlacements
	{
		get {return _this.PlayHavPlace;}

	}
	#endregion
	#region Start/Reset


	/// <summary>
	/// Hashes the ASCII bytes of input with MD5 and writes each of the 16 digest bytes as two
	/// uppercase hex digits, giving a 32-character string. ASCII encoding turns characters it
	/// cannot encode into '?'.
	/// </summary>
	public static string CalculateMD5Hash(string input)
	{
		// step 1, calculate MD5 hash from input
		MD5 md5 = System.Security.Cryptography.MD5.Create();
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = md5.ComputeHash(inputBytes);

		// step 2, convert byte array to hex string
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append(hash[i].ToString("X2"));
		}
		return sb.ToString();
	}

	
	/// <summary>
	/// Copies inspector settings into statics so the static methods can read them; Awake runs
	/// before Start, so LoadImp inside Restart already sees _extraM.
	/// </summary>
	void Awake()
	{
		FadePlane = Prefabs._FlashPlanes[0];
		IsMenuScene = true;
		_this = this;
		if (Paid)
			Version = true;

		_enableIaB = enableIaB;
		_extraM = extraM;
		_AdAlways = AdAlways;

		Time.timeScale = 1;
		SpeedDevice = Time.deltaTime;
		SpeedFadeLoading = 0.8f;


		if (PlayerPrefs.HasKey("SPU"))
			SPUbool = true;
	}
	void Start()
	{
		LoadPrefsScore(6);
		// Once location 6 has a score in its first slot, the rename button is retargeted to open
		// page 5.
		if (Score[6, 0] != 0) {
			RenameButton1.ID = 0;
			RenameButton1.IDtoOPEN = 5;
		} else {
		}



		// Needs pages 6 and 7 already registered through AddElement, and each must carry a Planet
		// component.
		earthMap = elements[6].GetComponent<Planet>();
		moonMap = elements[7].GetComponent<Planet>();

		
		_this._currentFadeFlash = FadeFlash.STOP;

		Restart();
		LoadPrefsCity();
		
		// In the paid version, scoring all 15 slots of location 6 unlocks city 5, and scoring all
		// of location 8 unlocks city 4; each unlock is saved at once.
		if (Version) {
			LoadPrefsScore(6);
			LoadPrefsScore(8);
			bool done = true;
			for (int ix = 0; ix < 15; ix++) {
				if (Score[6, ix] == 0)
					done = false;
			}
			if (done) {
				citiesActive[5] = true;
				SavePrefsCity();
			}
			done = true;
			for (int ix = 0; ix < 15; ix++) {
				if (Score[8, ix] == 0)
					done = false;
			}
			if (done) {
				citiesActive[4] = true;
				SavePrefsCity();
			}
			
		}

		#region check rate
		// Launch counter: the rating prompt shows on the 2nd launch and then on every 10th.
		// Example: a stored 9 becomes 10, and 10 % 10 == 0 with 10 > 2, so Rate.Show runs.
		int opencount = PlayerPrefs.GetInt("startcount");
		opencount++;
		if (opencount == 2)
		{
			Rate.Show();
		}
		if ((opencount % 10 == 0) && (opencount > 2))
		{
			Rate.Show();
		}

		PlayerPrefs.SetInt("startcount", opencount);
		#endregion
	}

	private bool firststart = true;


	public void OnApplicationQuit()
	{

		SaveVar();
	}
	#endregion
	#region Game Manager Crosstalk
	/// <summary>
	/// Stores the level and the 1-based location, then saves. Only if a GameManagers object exists
	/// does it hide the menu, activate the game tree and start GameManager with a reference back to
	/// this menu. If it is absent, Buttonclick.enable stays false.
	/// </summary>
	public static void OpenLevelScene()
	{
		Debug.Log("111_dd");
		IsMenuScene = false;
		PlayerPrefs.SetInt("CurrentLevel", NLevel);
		PlayerPrefs.SetInt("CurrentLocation", Level + 1);
		SaveVar();
		Buttonclick.enable = false;
		if (GameObject.Find("GameManagers"))
		{
			DestroyAllMenu();
			GameObject GOtemp1 = GameObject.Find("GameManagers");
			GOtemp1.SetActiveRecursively(true);

			GOtemp1 = GameObject.Find("GameManager");
			GOtemp1.active = true;
			GOtemp1.GetComponent<GameManager>().GetMenuGameObject(_this.gameObject);
			GOtemp1.GetComponent<GameManager>().StartGM();
			GOtemp1.GetComponent<GameManager>().TimerFlashOpeningMenu = 0.1f;
			Buttonclick.enable = true;
		}
	}
	public static void FadeINLoading()
	{

		_this._currentFadeFlash = FadeFlash.STOP;
		BannerControl.BannerUpHide(true);
		GameManager.t1 = Time.realtimeSinceStartup;
		OpenLevelScene(); //if you use other loading screen, insert this command into it

	}


	public static void FadeOUTLoading()
	{
		_this._currentFadeFlash = FadeFlash.STOP;

	}
	public static void DestroyAllMenu()
	{
		_this.gameObject.SetActiveRecursively(false);
		_this.gameObject.active = false;
	}

	#endregion


	#region Level Managament
	/// <summary>
	/// In the Editor scene EarthMoon comes from prefs and the table is read directly. Elsewhere
	/// Prefabs.OrderLevel holds 10 entries per world: for EarthMoon 2 and Old 3 it reads entry 13
	/// and subtracts 10.
	/// </summary>
	public static int NewOrder(int Old)
	{
		if (Application.loadedLevelName == "Editor")
		{
			EarthMoon =PlayerPrefs.GetInt("EarthMoonEditor")+1;
			return Prefabs.OrderLevel[Old];
		}
		else
		return Prefabs.OrderLevel[Old + (EarthMoon - 1) * 10] - (EarthMoon - 1) * 10;
	}
	
	/// <summary>
	/// Levels are 1-based and score column i - 1 belongs to level i. When IsNewLocation is false
	/// the first loop returns NLevel + 1 at once if that is below 16. Otherwise it returns the
	/// first unscored level after the current one, then wraps to search from 1. It returns 77 when
	/// slots 0 to 14 are all scored.
	/// </summary>
	public static int FindNextLevel()
	{
		int temp = NLevel + 1;
		for (int i = temp; i < 16; i++) {
			if (!IsNewLocation) {
				return i;
			} else {
				if (Score [(EarthMoon - 1) * 10 + Level, i - 1] == 0) {
					return i;
				}
			}
		}
		for (int i = 1; i < 16; i++) {
			if (Score [(EarthMoon - 1) * 10 + Level, i - 1] == 0) {
				return i;
			}
		}
		return 77;
	}
	/// <summary>
	/// Matches the current location, in global numbering, against the second column of
	/// Prefabs.Order and returns the first column converted back to this world's numbering; 9 when
	/// no row matches.
	/// </summary>
	public static int FindNextLocation()
	{
		
		for (int i = 0; i < Prefabs.Order.GetLength(0); i++)
		{
			if (Prefabs.Order[i, 1] == Level + 10 * (EarthMoon - 1))
			{
				return Prefabs.Order[i, 0] - 10 * (EarthMoon - 1);

			}
		}
		
		return 9;
		}
	
	/// <summary>
	/// True when any of the current location's 15 level slots is still zero.
	/// </summary>
	public static bool IsNewLocationM()
	{
		bool IsNew = false;
	for (int i = 0; i < 15; i++)
			{
			
			if (Score[(EarthMoon - 1) * 10 + Level, i] == 0) IsNew = true;
			}
		
		return IsNew;
		}
	#endregion
	#region prefs
	/// <summary>
	/// Writes all 20 flags as "1;" or "0;" under one key.
	/// </summary>
	public static void SavePrefsCity()
	{
		Debug.Log("saveprefs");
		string text = string.Empty;
		for (int i = 0; i < 20; i++)
		{
			if (citiesActive[i] == true) text += "1" + ";"; else text += "0" + ";";
		}
		PlayerPrefs.SetString("EnableCity", text);
	}


	/// <summary>
	/// Writes all 20 columns of row j, and rewrites TotalScore on every call.
	/// </summary>
	public static void SavePrefsScore(int j)
	{
		string text = string.Empty;
		for (int i = 0; i < 20; i++)
		{
			text = text + Score[j, i].ToString() + ";";
		}

		PlayerPrefs.SetString("Score_" + j.ToString(), text);
		PlayerPrefs.SetString("TotalScore", TotalScore.ToString());
	}
	public static void SavePrefsScore()
	{

		for (int i = 0; i < 20; i++)
		{
			SavePrefsScore(i);
		}
	}
	public static void LoadPrefsCity()
	{

		if (PlayerPrefs.HasKey("EnableCity"))
		{
			// The saved string must hold at least 20 pieces. Flags are only ever set true here, so
			// cities already active in memory stay active.
			string[] words = PlayerPrefs.GetString("EnableCity").Split(delim);
			for (int i = 0; i < 20; i++)
			{
				if (words[i] == "1") citiesActive[i] = true;
			}

		}
		else
		{


		}
		// These three cities end up active whatever the saved data says.
		citiesActive[6] = true;
		citiesActive[8] = true; //для выбора модификую 6 и 8;
		citiesActive[13] = true;
	}
	public static void LoadPrefsScore(int j)
	{
		if (PlayerPrefs.HasKey("Score_" + j.ToString()))
		{

			string[] words = PlayerPrefs.GetString("Score_" + j.ToString()).Split(delim);
			// Fills row j from column 0, skipping empty pieces; a saved string can hold at most 20
			// numbers, the row width.
			for (int i = 0; i < words.Length; i++)
			{
				if (words[i] != string.Empty)
				{
					Score[j, i] = int.Parse(words[i]);
				}
			}
		}
		if (PlayerPrefs.HasKey("TotalScore"))
			TotalScore = int.Parse(PlayerPrefs.GetString("TotalScore"));
	}

	public static void LoadPrefsScore()
	{
		for (int i = 0; i < 20; i++)
		{
			LoadPrefsScore(i);
		}
	}
	
	/// <summary>
	/// Builds a jar:file URL into the APK's assets folder and spins until the WWW request
	/// completes, so the caller blocks until the text is read.
	/// </summary>
	public static string LoadAndroid(string fileName)
       {
        string filePath = "jar:file://" + Application.dataPath + "!/assets/" + fileName;

        WWW reader = new WWW(filePath);
        while (!reader.isDone) { }

        return reader.text;
       }
	#endregion	
	#region Menu routines
	/// <summary>
	/// Resets the camera, hides every page and reloads currency and audio. Audio levels default to
	/// 16 on a scale of 20, so the volume is MusicLevel / 20 (16 gives 0.8). A pending
	/// FuturePageMenu opens that page directly; otherwise page 0 is shown. Prefabs.Awake is then
	/// rerun.
	/// </summary>
	public void Restart()
	{


		Camera.main.transform.position = new Vector3(0, 0, -10);
		Camera.main.transform.eulerAngles = new Vector3(0, 0, 0);
		Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("Music") / 20.0f;
		for (int i = 0; i<elements.Length; i++)
		{
			if (elements[i])
				elements[i].SetActiveRecursively(false);
		}


		LoadImp();


		SoundLevel = PlayerPrefs.GetInt("SoundLevel", 16);
		MusicLevel = PlayerPrefs.GetInt("MusicLevel", 16);

		Camera.main.GetComponent<AudioSource>().volume = MusicLevel / 20f;

		if (FuturePageMenu > 0)
		{
		
			ActiveMenuFinish(FuturePageMenu);
			NextID = FuturePageMenu;
			OldID = 0;
			ActiveTrans = true;
		}
		else
		{
			if (elements[0])
			{
				elements[0].active = true;
				elements[0].SetActiveRecursively(true);
			}
		}
		((Prefabs)FindObjectOfType(typeof(Prefabs))).Awake();

	}
	public static void SaveImp(int _Money, int _Superbomb)
	{

			PlayerPrefs.SetInt("NMoney", _Money);
			PlayerPrefs.SetInt("NSuperBombs", _Superbomb);
		
	}

	/// <summary>
	/// Saves audio levels, currency and the purchase flag; called before leaving for a level, on
	/// quit, and when opening pages 1, 6 or 7.
	/// </summary>
	public static void SaveVar()
	{
		PlayerPrefs.SetInt("MusicLevel", MusicLevel);
		PlayerPrefs.SetInt("SoundLevel", SoundLevel);
		SaveImp(Money, Superbomb);
		PlayerPrefs.SetInt("wasAny", wasAnyInAppPurch?1:0);
		
	}

	public static int EarthMoon = 0;
	public static int Level = 0;
	public static int NLevel = 0;
	public static int TotalScore = 0;
	public static int NextLevel = 0;
	public static bool IsNewLocation = false;
	public static int CurrentScore = 0;

	public static int MusicLevel;
	public static int SoundLevel;
	public static int Money = 0;
	public static int Superbomb = 0;
	public static bool wasAnyInAppPurch = false;

	/// <summary>
	/// Without a saved NMoney the player starts with 50 money and 2 superbombs. _extraM is added on
	/// every call on top of the loaded amount.
	/// </summary>
	public static void LoadImp()
	{

		int _Money = PlayerPrefs.GetInt("NMoney", 50);
		int _Superbomb = PlayerPrefs.GetInt("NSuperBombs", 2);
		

			if (PlayerPrefs.HasKey("NMoney"))
			{
				Money = _Money;
				Superbomb = _Superbomb;
			}
			else
			{
				Money = 50;
				Superbomb = 2;
			}

		Money += _extraM;

		wasAnyInAppPurch = PlayerPrefs.GetInt("wasAny") == 1;

	}
	#endregion
	#region Menu Managament
	public static Color c = new Color(1, 1, 1, 0.5f);

	/// <summary>
	/// Recurses down to leaf objects only; objects with children are not tinted themselves. A leaf
	/// whose name contains "Mesh" is tinted white at this alpha through MeshCreator. Other leaves
	/// change only when they use the UnlitAlphaWithFade shader.
	/// </summary>
	public static void Fade(GameObject GO, float inc)
	{
		if (GO.transform.childCount != 0)
		{
			foreach (Transform ChildGO in GO.transform)
			{	
				Fade(ChildGO.gameObject, inc);
			}

		}
		else
		{
			if (GO.renderer)
			{
				if (GO.name.IndexOf("Mesh") == -1)
				{
	
					if (GO.renderer.material.shader.name == "Unlit/UnlitAlphaWithFade")
					{
						c = GO.renderer.material.color;
						c.a = inc;
						GO.renderer.material.color = c;
					}
				}
				else {
					MeshCreator.ColorButtonAlpha(GO, new Color(1, 1, 1, inc), true);
				}
			}
		}

		
	}
	public static void Fadein(int ID, float inc)
	{

	}

	/// <summary>
	/// Hides every page and shows page ID. On page 6 the default city is 6, and city 1 unlocks once
	/// cities 0 and 2 are active and all 15 slots of locations 0 and 2 are scored. The moon branch
	/// below runs even when page ID is not registered.
	/// </summary>
	public static void ActivePage(int ID)
	{
		if (elements[ID])
		{
			FadeActive = true;
			for (int i = 0; i < elements.Length; i++)
			{
				if (elements[i])
					elements[i].SetActiveRecursively(false);
			}

			elements[ID].active = true;
			elements[ID].SetActiveRecursively(true);

			if ((ID == 6)) {
				if (earthMap.Activecity == -2) {
					earthMap.Activecity = 6;
				}
				if (citiesActive [1] == false) { 
					if (citiesActive [0] && citiesActive [2]) {
						LoadPrefsScore ();
						bool check1 = true;
						for (int j = 0; j < 15; j++) {
							if (Score [2, j] == 0)
								check1 = false;
						}
						for (int j = 0; j < 15; j++) {
							if (Score [0, j] == 0)
								check1 = false;
						}
						if (check1) {



							citiesActive [1] = true;
							SavePrefsCity ();
							earthMap.SetCity (1);
						}
					}
				}
				if (citiesActive [1]) {
					earthMap.Cities2 [1].active = true;
				} else {
					earthMap.Cities2 [1].active = false;
				}
			}
		}

		if ((ID ==7) && (moonMap.Activecity==-2))
		{
				moonMap.Activecity=3;
		}
	}
	/// <summary>
	/// Setting FadeTimer to 777 stops the countdown branch in Update, so this runs once per
	/// transition. On the map pages a pending full banner opens page 11 with buttons disabled.
	/// </summary>
	public static void ActiveMenuFinish(int ID)
	{

		FadeActive = false;

		ActivePage(ID);


		FadeTimer = 777;

		Fadein(ID, 1);

		Buttonclick.enable = true;

		FadePlane.active = false;
		if (ID == 6)
		{
			earthMap.SetCity(1);
			if (ShowFullBanner)
			{
				ShowFullBanner = false;
				elements[11].SetActiveRecursively(true);
				Buttonclick.enable = false;               
			}

		}
		if (ID == 7)
		{
			moonMap.SetCity(2);
			if (ShowFullBanner)
			{
				ShowFullBanner =false;               
				elements[11].SetActiveRecursively(true);
				Buttonclick.enable = false;               
			}

		}
		if (ID == 8) 
		{
			elements[8].GetComponent<Select_level>().flag = 3;
		}
	}

	/// <summary>
	/// Only starts the transition; the page swap happens in Update. Pages 1, 6 and 7 hide the
	/// banner and save; every other page shows it. FadeTimer = TimeFade starts the fade countdown.
	/// </summary>
	public static void ActiveMenu(int ID)
	{

		
		TriggerFadePlane = true;
		OldID = NextID;
		NextID = ID;

		Buttonclick.enable = false;

		if (ID == 1 || ID == 6 || ID == 7)
		{
			BannerControl.BannerUpHide(false);
			SaveVar();
		}
		else
		{
			BannerControl.BannerUpShow(false);	
		}
		if (ID == 3)
		{
			elements[3].GetComponent<DefineID>().ForInGO.GetComponent<StoreList>().UpdateDigits();
		}

		if (ID == 6)
		{
			earthMap.SetCity(1);
		}
		if (ID == 7)
		{
			moonMap.SetCity(2);
		}




		Fadein(ID, 0);

		ActiveTrans = true;

		FadeTimer = TimeFade;
	}
	public static void AddElement(int ID, GameObject element)
	{
		elements[ID] = element;
elementsMesh[ID] = element.GetComponent<DefineID>();
	}
	public static void AddCity(int ID, GameObject element)
	{
		cities[ID] = element;
		citiesActive[ID] = false;
	}

	// update procedure is here
	void Update()
	{

		// Two-frame handshake: the frame that sees TriggerFadePlane enables ExtCamera and sets
		// TriggerFadeUpdate. Because that flag is checked first, the page swap and fade plane come
		// on the following frame.
		if (TriggerFadeUpdate) {
			TriggerFadeUpdate = false;
			_this.ExtCamera.enabled = false;
			FadePlane.active = true;
			ActivePage (NextID);

		}
		if (TriggerFadePlane) {
			TriggerFadeUpdate = true;
			TriggerFadePlane = false;
			_this.ExtCamera.enabled=true;

		}

		//fade state management
		if (_this._currentFadeFlash == FadeFlash.IN)
		{
			FadeINLoading();
		}
		else if (_this._currentFadeFlash == FadeFlash.OUT)
		{
			FadeOUTLoading();
		}
		//Safety camera position update - v1.4
		if (Camera.main) {
			// Any camera z at or below zero is put back to -10 every frame.
			if (Camera.main.transform.position.z <= 0) {
				Camera.main.transform.position = new Vector3 (0, 0, -10);
			}
		}
		if (FadeTimer != 777)

		{
			if (FadeTimer > 0)
			{
				FadeTimer -= Time.deltaTime;

				// Alpha goes from 1 to 0 over TimeFade seconds; with TimeFade 0.5 and 0.25 left,
				// the plane sits at alpha 0.5.
				inc = FadeTimer / TimeFade;
				c = FadePlane.renderer.material.color;
				c.a = inc;
				FadePlane.renderer.material.color = c;
			}

			if (FadeTimer < 0)
			{
				ActiveMenuFinish(NextID);
			}
		}

		/*new back key processing*/
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Outside the menu scene Escape goes to ButtonManager.Pressed(0). In the menu, page 1
			// toggles the exit dialog, pages 2 to 5 return to page 1, and page 3 first closes an
			// open page 12. Pages 6 and 7 return to 5, and page 8 goes to 5 + EarthMoon (world 1
			// gives 6, world 2 gives 7). Other pages do nothing.
			if(IsMenuScene)
			{

			switch(NextID)
			{

			case 1:
				{
					if (Exit.state == 0) {
						Exit.Show ();
					} else
						Exit.Hide ();
					break;
				}
			case 2:
				{
					ActiveMenu (1);
					break;
				}
			case 3:
				{
					if (elements [12].active) {
						elements [12].SetActiveRecursively(false);
						Buttonclick.enable=true;
						ButtonBuy._enabled=true;
					}else
					ActiveMenu (1);
					break;
				}

			case 4:
				{
					ActiveMenu (1);
					break;
				}
			case 5:
				{
					ActiveMenu (1);
					break;
				}
			case 6:
				{
					ActiveMenu (5);
					break;
				}
			case 7:
				{
					ActiveMenu (5);
					break;
				}
			case 8:
				{
					ActiveMenu (5+EarthMoon);
					break;
				}

						
			}
			}
			else
			{
				ButtonManager.Pressed(0);
			}

		}
	}
	#endregion
}
