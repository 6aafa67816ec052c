/*
 * Runs one round of a game in which bombs bring down a structure of beams, with all round state
 * kept in static fields that other classes read. StartGM picks the music and calls Restart, which
 * destroys the previous round's objects, reloads the level through Level.Loading and sets the bomb
 * stock and height labels. Each frame Update drives the fade plane, GameProcess and the countdown,
 * then moves from WaitForExplode to Destroying. LateUpdate measures how far the height bar moved,
 * and GameProcess uses that to decide when the beams have settled. WinEvent then scores the round
 * and updates the loss counter that gates the banner and daily bonus.
 */
using UnityEngine;


/// <summary>
/// State of the fade plane: IN raises its alpha and then opens the menu, OUT lowers it to
/// transparent, and STOP leaves it alone. Update reads it every frame.
/// </summary>
public enum FadeFlashLevel{
	IN,
	STOP,
	OUT
}
public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake; the static methods reach the instance fields (BackGround, fade timer,
	/// FuturePages) through it, so an Awake must have run before they are called.
	/// </summary>
	public static GameManager _this;
	public static Bomb[] allBombs = new Bomb[100];
	public static Beam[] _beams = new Beam[300];
	public static GameObject MenuGameObject;
	public GameObject BackGround;
	public FadeFlashLevel _currentFadeFlashLevel;
	/// <summary>
	/// Kept between 0 and 0.1; the plane's alpha is this value times 10, so the alpha runs from 0
	/// to 1.
	/// </summary>
	public float TimerFlashOpeningMenu;
	
	public static int _currentLocation, _currentLevel;
	
	public static bool destroying = false;
	public static ProcessBomb _currentProcess;
    public static bool RedZoneTouched = false;
    public static int _currentscore, _currentcoins;
    public static bool windowsWinLose = false;
    public static bool WinBool = false;
	
    public static int usedsuperbomb = 0;
	
	/// <summary>
	/// When true, Restart calls BombLoad._BombLoad to put bombs back; it is forced to false by
	/// Restart after a win.
	/// </summary>
	public static bool RestartWithBombs = false;
	
	public void Awake()
	{
		_this = this;
		
		// In the "Menu" scene the game object switches itself off and stays inactive until
		// OpenMenu's counterpart code reactivates it.
		if(Application.loadedLevelName=="Menu"){
			
			this.gameObject.SetActiveRecursively(false);
			this.gameObject.active=false;
		}
	}
	
	public void GetMenuGameObject(GameObject _MenuGameObject)
	{
		MenuGameObject = _MenuGameObject;
	}
	
	public static float GameTimer = 0.0f;
	public static GameObject tutorialPlane;
	private static Vector3 StartCameraPos;
	
	/// <summary>
	/// Order matters: old bombs, beams and red lines are destroyed before Level.Loading builds new
	/// beams, and the camera is reset before its position is captured for ShakeWorld.
	/// </summary>
	public static void Restart()
	{	
		ShakeCount = 0;
		GameTimer = 0f;
		
		// A single loop over the 300 beam slots also clears the 100 bomb slots; the i<100 guard
		// keeps allBombs from being indexed past its length.
		for(int i=0; i<_beams.Length; i++)
		{
			if(i<100)
			{
				if(allBombs[i])
				{
					Destroy(allBombs[i].gameObject);
				}
				allBombs[i] = null;
			}
		}
		MagnifyingGlass._Destroy();
		ScreenEngine.ResettimerZoom();
		foreach(Beam beam in _beams)
		{
			if(beam)
			{
				// The mesh that MeshFilter.mesh hands out is a separate object that destroying the
				// GameObject does not free, so it is destroyed first.
				Destroy(beam.gameObject.GetComponent<MeshFilter>().mesh);
				Destroy(beam.gameObject);
			}
		}
		
		WinBool = false;
		
		// Replaces the SoundsExplosion container under LevelScene with an empty one, which
		// discards whatever the last round left in it.
		Destroy (GameObject.Find ("SoundsExplosion"));
		GameObject soundsExplosion=new GameObject();
		soundsExplosion.name="SoundsExplosion";
		soundsExplosion.transform.parent=GameObject.Find ("LevelScene").transform;
		
		if(GameObject.Find ("RedLineRight(Clone)"))
		{
			Destroy (GameObject.Find ("RedLineRight(Clone)"));
		}
		if(GameObject.Find ("RedLineLeft(Clone)"))
		{
			Destroy (GameObject.Find ("RedLineLeft(Clone)"));
		}
		
		// Parks the countdown display at a fixed spot; StartTimer3Seconds later slides it into
		// view.
		GameObject.Find ("Timer3Seconds").transform.position=new Vector3(29f,4f,3f);
		
		Digits.moneyint=MenuManager.Money;
		
		_currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		_currentLocation = PlayerPrefs.GetInt("CurrentLocation");
		
		MagnifyingGlass._Destroy();
		
		Win.DelImmediately();
		Unlock.DelImmediately();
		
		Allert.Restart();
		BombManager.Restart();
		ButtonManager._currentGiftState = GiftButton.closing;
		ScreenEngine.Restart ();
		FonScale.FitToScreen(_this.BackGround, false);
		
		Digits.Show();
		ButtonManager.Restart();
		
		PlaySounds.ReStart();
		
		
		Prefabs.WorldCamera.orthographicSize = 7.9f;
		Prefabs.WorldCamera.transform.position = new Vector3(11.37722f,7.18f,5f);
		// ShakeWorld offsets the camera from this captured position, so the capture must come
		// after the reset above.
		StartCameraPos = Prefabs.WorldCamera.transform.position;
		
		// Rounds end with timeScale 0, so time has to be restarted here.
		Time.timeScale = 1.0f;
		judgeTimer = 0.0f;
		BombManager.BombNumber = 0;
		AlarmTimer = 0;
		Level.CenterBeamsX = 0.0f;
		noChangesFlag = true;
		countdownActive = false;
		RedZoneTouched = false;
		StartAlgorithmTime = false;
		
		
		_currentProcess = ProcessBomb.PlacingBombs;
		Level.Loading (MenuManager.EarthMoon,_currentLocation,_currentLevel);
		
		
		// On Earth, location 7 levels 1 to 3 each get tutorial _Tutorials[level-1], placed just
		// left of, above and in front of the main camera.
		if(MenuManager.EarthMoon==1)
		{
			if(_currentLocation==7 && _currentLevel==1 || _currentLocation==7 && _currentLevel==2 || _currentLocation==7 && _currentLevel==3)
			{
				if(_currentLevel==1)
				{	
					
					tutorialPlane = Instantiate (Prefabs._Tutorials[0]) as GameObject ;
				}
				if(_currentLevel==2)
				{
					
					tutorialPlane = Instantiate (Prefabs._Tutorials[1]) as GameObject ;
				}
				if(_currentLevel==3)
				{
					
					tutorialPlane = Instantiate (Prefabs._Tutorials[2]) as GameObject ;
				}
				tutorialPlane.transform.position = new Vector3(Prefabs.MainCamera.transform.position.x - 1.0f,
																												Prefabs.MainCamera.transform.position.y + 1.5f,
																												Prefabs.MainCamera.transform.position.z - 1.0f);
			}
		}
		
        
        
        // After a win the next round always starts without restored bombs.
        if (LastWin)
            RestartWithBombs = false;

		if(RestartWithBombs)
		{
			// The stock is read from ReadData after Level.Loading has loaded this level's file;
			// the restore branch then hands placement to BombLoad, while the other shows the
			// totals directly.
			BombManager.TotalStandartBombs = ReadData.dynamitesCount;
			BombManager.TotalSuperBombs = MenuManager.Superbomb;			
			BombLoad._BombLoad();
		}
		else
		{
			BombManager.TotalStandartBombs = ReadData.dynamitesCount;
			BombManager.TotalSuperBombs = MenuManager.Superbomb;
			Digits.leftint = BombManager.TotalSuperBombs;
			Digits.rightint = BombManager.TotalStandartBombs;
		}

		
		LastWin = false;
		
		// Places the red bar at the current beam top and labels it in level units. For example, y
		// 10.5 with scale 0.5 shows "21".
		Prefabs._Levelbars[1].transform.position=new Vector3(11f,GetHeightBar(),0.15f);
		Prefabs._3DText[0].text = Mathf.RoundToInt (Prefabs._Levelbars[1].transform.position.y/Level.scale).ToString ();
		Prefabs._3DText[0].gameObject.transform.position = new Vector3(18f,
																					Prefabs._Levelbars[1].transform.position.y + 1.25f,
																					0.15f);
		Prefabs._3DText[0].renderer.material.SetColor("_Color",Color.red);
		
		// Bar 0 is the target height set by Level.Loading; its label uses the same y/scale
		// rounding.
		Prefabs._3DText[1].text = Mathf.RoundToInt (Prefabs._Levelbars[0].transform.position.y/Level.scale).ToString ();
		Prefabs._3DText[1].gameObject.transform.position = new Vector3(18f,
																		Prefabs._Levelbars[0].transform.position.y + 1.25f,
																		0.15f);
		Prefabs._3DText[1].renderer.material.SetColor("_Color",new Color(0f,180f/255f,1f,1f));
		FreezeAllBeams();
		OnceApplyDamage = true;
        DailyBonusAllowed = true;
        // For 300 s of real time after a win that followed three or more losses, the loss checks
        // are skipped. Otherwise the bonus is blocked when the counter is exactly 3 or 11, and the
        // counter is bumped to 4 or 12 so the next restart does not block it again.
        if (DontShowFail5Min)
        {
            if (Time.realtimeSinceStartup - 300f > TimeFive)
                DontShowFail5Min = false;
        }
        else
        {
            if (FailCounterBanner == 3)
            {
                DailyBonusAllowed = false;
                FailCounterBanner++;
            }

            if (FailCounterBanner == 11)
            {
                DailyBonusAllowed = false;
                FailCounterBanner++;
            }
        }

        // BannerImpl is a one-shot flag: it blocks the bonus for this restart only.
        if (BannerImpl)
        {
            DailyBonusAllowed = false;
            BannerImpl = false;
        }

        intro.rt2 = Time.realtimeSinceStartup;

        // The daily bonus is offered only when more than 180 s of real time have passed since
        // intro.rt1 and nothing above blocked it.
        if (intro.rt2 - intro.rt1 > 180f & DailyBonusAllowed == true)
        {
            if (intro.GiveEveryDay()) ;
        }
        BannerControl.BannerUpShow(true);
	}
    public static bool OnceApplyDamage = false;

	private int Location;
	public int FuturePages;

	/// <summary>
	/// Entry point for the game scene. It re-runs Prefabs.Awake so the prefab statics are filled,
	/// then picks a music clip: Moon uses clip 4; on Earth, mapped locations 0, 5 and 8 use clip 0;
	/// 1, 3 and 4 use clip 1; 2 and 7 use clip 2; and 6 uses clip 3. Other values keep the current
	/// clip.
	/// </summary>
	public void StartGM()
	{
		((Prefabs) FindObjectOfType(typeof(Prefabs))).Awake ();
		Location = Prefabs.OrderLevel[PlayerPrefs.GetInt ("CurrentLocation")]-1;
		
		if(MenuManager.EarthMoon==2)
		{
			Prefabs.WorldCamera.GetComponent<AudioSource>().clip = Prefabs._CitiesAudio[4] ;
		}
		else
		{
			if(Location==0 ||Location==5 || Location==8)
			{
				Prefabs.WorldCamera.GetComponent<AudioSource>().clip = Prefabs._CitiesAudio[0] ;
			}
			if(Location==1 || Location==4 || Location==3)
			{
				
				Prefabs.WorldCamera.GetComponent<AudioSource>().clip = Prefabs._CitiesAudio[1] ;
			}
			if(Location==7 || Location==2)
			{
				
				Prefabs.WorldCamera.GetComponent<AudioSource>().clip = Prefabs._CitiesAudio[2] ;
			}
			if(Location==6)
			{
				Prefabs.WorldCamera.GetComponent<AudioSource>().clip = Prefabs._CitiesAudio[3] ;
			}
		}
		FailCounterBanner = 0;

		// For example, MusicLevel 10 gives volume 0.5.
		Prefabs.WorldCamera.GetComponent<AudioSource>().volume = MenuManager.MusicLevel/20f;
		Prefabs.WorldCamera.GetComponent<AudioSource>().Play();
		
		
		// The plane starts opaque white and the state is set to OUT, so Update fades the new round
		// into view.
		Prefabs._FlashPlanes[1].renderer.material.color = new Color(1f, 1f, 1f, 1f);
		_this._currentFadeFlashLevel = FadeFlashLevel.OUT;
        ImplodeBanner=PlayerPrefs.GetInt ("Impl", 0);
		Restart ();
	}

    public static float t1 = 0.0f, t2 = 0.0f;
    
    /// <summary>
    /// Starts the way back to the menu: it hides the banner and win window, zeroes the fade timer
    /// and sets IN, so Update runs FadeINLoading until it calls OpenMenu(futurePage).
    /// </summary>
    public static void StartLoadingMenu(int futurePage)
    {
        t1 = Time.realtimeSinceStartup;
        BannerControl.BannerUpShow(false);
        Win.DelImmediately();
        _this.TimerFlashOpeningMenu=0;
        _this.FuturePages=futurePage;
        _this._currentFadeFlashLevel=FadeFlashLevel.IN;
    }

    /// <summary>
    /// Each frame adds 0.01*SpeedFadeLoading. On frames longer than 0.05 s the speed becomes
    /// deltaTime*20; at deltaTime 0.1 that is a 0.02 step, or +0.2 alpha, so the fade takes about
    /// five frames. Once the timer passes 0.1 it is clamped, ImplodeBanner is saved and the menu
    /// opens.
    /// </summary>
    public static void FadeINLoading()
    {
        if (Time.deltaTime > 0.05f) {
            MenuManager.SpeedFadeLoading = Time.deltaTime * 20;
        }

        _this.TimerFlashOpeningMenu +=0.01f*MenuManager.SpeedFadeLoading;
        Prefabs._FlashPlanes[1].renderer.material.color = new Color(1f, 1f, 1f, _this.TimerFlashOpeningMenu*10f);
        if(_this.TimerFlashOpeningMenu>0.1)
        {
            _this.TimerFlashOpeningMenu=0.1f;
            _this._currentFadeFlashLevel=FadeFlashLevel.STOP;

            PlayerPrefs.SetInt("Impl",ImplodeBanner);
            OpenMenu(_this.FuturePages);
        }
        
    }
    /// <summary>
    /// Mirror of FadeINLoading that counts down; at 0 it clamps and stops without opening anything.
    /// </summary>
    public static void FadeOUTLoading()
    {
        if (Time.deltaTime > 0.05f) {
            MenuManager.SpeedFadeLoading = Time.deltaTime * 20;
        }
        _this.TimerFlashOpeningMenu -=0.01f*MenuManager.SpeedFadeLoading;
        Prefabs._FlashPlanes[1].renderer.material.color = new Color(1f, 1f, 1f, _this.TimerFlashOpeningMenu*10f);
        if(_this.TimerFlashOpeningMenu<0f)
        {
            _this.TimerFlashOpeningMenu=0f;
            _this._currentFadeFlashLevel=FadeFlashLevel.STOP;
        }
        
    }
	
	
	/// <summary>
	/// Reads three packed digits, defaulting to 111, which gives (1,1,1). Bonusi/100 is integer
	/// division. For example, 213 gives x 2, then RoundToInt(13/10f)=1, then z 3.
	/// </summary>
	public static Vector3 LoadPresent(int Location)
	{
		float x,y,z;
		
		int Bonusi = PlayerPrefs.GetInt("Present_"+Location.ToString(),111);
		
		x = Mathf.RoundToInt(Bonusi/100);
		y = Mathf.RoundToInt((Bonusi-x*100)/10);
		z = Mathf.RoundToInt(Bonusi-x*100-y*10);
		
		return new Vector3(Mathf.RoundToInt(x),Mathf.RoundToInt(y),Mathf.RoundToInt(z));
	}

    /// <summary>
    /// Hands control to the menu: the menu object is activated before MenuManager.Restart runs, and
    /// this object is deactivated last so its Update stops.
    /// </summary>
    public static void OpenMenu(int IDtoOpen)
    {
        MenuManager.IsMenuScene = true;
        MenuGameObject.active = true;
        MenuGameObject.GetComponent<MenuManager>()._currentFadeFlash = FadeFlash.OUT;
        MenuGameObject.SetActiveRecursively(true);
        MenuManager.MustLoading = false;
        MenuManager.FuturePageMenu = IDtoOpen;
        MenuGameObject.GetComponent<MenuManager>().Restart();
        _this.gameObject.active = false;
        _this.gameObject.SetActiveRecursively(false);
    }
	
	/// <summary>
	/// Packs three values as hundreds, tens and units; they keep separate digits only when each is
	/// between 0 and 9.
	/// </summary>
	public static void SavePresent(int Location, int Bonus1, int Bonus2, int Bonus3)
	{
		int Bonusi = Bonus1*100;
		Bonusi += Bonus2*10;
		Bonusi += Bonus3;
		
		PlayerPrefs.SetInt("Present_"+Location.ToString(),Bonusi);
	}
	
	/// <summary>
	/// Saves the bomb layout so a later restart can restore it, then waits; Update switches to
	/// Destroying once AlarmTimer passes 1 s.
	/// </summary>
	public static void ExplodeAll()
	{
		BombLoad.SaveBombsLevels();
		_currentProcess = ProcessBomb.WaitForExplode;
		
		PlaySounds.PlaySound(Prefabs.AudioFiles[0]);
	}
	
	/// <summary>
	/// Ends the round with the outcome the caller put in WinBool. A win scores via GetScore and
	/// GetCoin, or 1 and 0 when GiveScore is false; a loss scores 0 and 0. GetCoin runs before
	/// ButtonManager.WinSave, so it sees the score stored before this win.
	/// </summary>
	public static void WinEvent(bool GiveScore)
	{
		_currentProcess = ProcessBomb.Finish;
		if(WinBool)
		{
            if (FailCounterBanner > 2)
            {
                DontShowFail5Min = true;
                TimeFive = Time.realtimeSinceStartup;
            }

			PlaySounds.PlaySound(Prefabs.AudioFiles[1]);
			if(GiveScore)
			{
				_currentscore = GetScore();
				_currentcoins = GetCoin(_currentscore);
			}
			else
			{
				_currentscore = 1;
				_currentcoins = 0;
			}
			MenuManager.CurrentScore = _currentscore;
			
			ButtonManager.WinSave();
   
						
            LastWin = true;
		} else
		{
			PlaySounds.PlaySound(Prefabs.AudioFiles[2]);
			
			_currentscore = 0;
			_currentcoins = 0;
			
			MenuManager.CurrentScore = _currentscore;
		}

        // FailCounterBanner counts consecutive losses; it is read by Restart to gate the daily
        // bonus.
        if (WinBool == false)
        {
            FailCounterBanner++;
        }
        else
        {
            FailCounterBanner = 0;
        }

		Win.Show();
		Win.ShowWinMes(WinBool,_currentLevel,_currentscore,_currentcoins);
	}
	
	
	/// <summary>
	/// True while any bomb slot is filled or while the round is in Destroying, Waiting3sec or
	/// Finish.
	/// </summary>
	public static bool IsThereAnyBomb()
	{
		for(int a=0; a<allBombs.Length;a++)
		{
			if(allBombs[a])
			{
				return true;
			}
		}
		if(_currentProcess==ProcessBomb.Destroying||_currentProcess==ProcessBomb.Waiting3sec||_currentProcess==ProcessBomb.Finish)
		{
			return true;
		}
		
		return false;
	}
	
		public static float timeShake = 0.0f;
    /// <summary>
    /// LimitZones runs first so RedZoneTouched is current; touching a red zone is an instant loss.
    /// After 2 s of GameTimer, judgeTimer accumulates and each frame with bar movement above 0.01
    /// resets the still-frame count. Past 3 s of judging, the round ends if nothing ever moved, if
    /// the bar was still for over a second or if it is already below target; otherwise the 3-second
    /// countdown starts.
    /// </summary>
    public void GameProcess()
    {
        LimitZones();
        if (_currentProcess == ProcessBomb.Destroying)
        {
            if (!BombManager.ApplyDamageBool)
            {
                GameTimer += Time.deltaTime;
            }
            {
                if (RedZoneTouched)
                {
                    Time.timeScale = 0f;
                    WinBool = false;
                    WinEvent(true);
                }

                else if (GameTimer > 2f && !countdownActive)
                {
                    judgeTimer += Time.deltaTime;
                    if (_delta > 0.01f)
                    {
                        noChangesCounter = 0;
                        noChangesFlag = false;
                    }
                    else
                    {
                        noChangesCounter++;
                        if (noChangesFlag == true)
                        {
                            if (judgeTimer > 3f)
                            {
                                Time.timeScale = 0f;
                                WinBool = Finish();
                                WinEvent(true);
                            }
                        }
                        else
                        {
                            if (judgeTimer > 3f)
                            {
                                // Still time is estimated as frames times the current deltaTime;
                                // at 60 fps, more than 60 still frames are needed.
                                if (noChangesCounter * Time.deltaTime > 1f || Finish())
                                {
                                    Time.timeScale = 0f;
                                    WinBool = Finish();
                                    WinEvent(true);
                                }
                                else
                                {
                                    countdownActive = true;
                                    judgeTimer = 3f;
                                    StartTimer3Seconds();
                                }
                            }
                        }
                    }
                }
            }        
        }
    }
    /// <summary>
    /// Called each frame from Update while countdownActive is set. It slides the display toward the
    /// right edge at mid-height and counts judgeTimer down from 3, showing floor(judgeTimer+1), so
    /// 2.4 shows 3. Below 0 it ends the round using Finish. It does nothing while the menu scene is
    /// active.
    /// </summary>
    public static void StartTimer3Seconds()
    {
        if (MenuManager.IsMenuScene == false)
        {

            GameObject.Find("Timer3Seconds").SetActiveRecursively(true);
            GameObject.Find("Timer3Seconds").transform.position = Vector3.Lerp(GameObject.Find("Timer3Seconds").transform.position, new Vector3(ScreenEngine.CameraSizeXY2.x - 1f, (ScreenEngine.CameraSizeXY2.y + ScreenEngine.CameraSizeXY1.y) / 2f, 3f), 10 * Time.deltaTime);
            judgeTimer -= Time.deltaTime;

            if (judgeTimer > 0f)
            {
                Digits.timerint = Mathf.FloorToInt(judgeTimer + 1f);
                Digits.Show();
            }
            if (judgeTimer < 0)
            {
                WinBool = Finish();
                WinEvent(true);
                countdownActive = false;
                Time.timeScale = 0f;
            }
        }
        
    }

    /// <summary>
    /// Score is 1000 per unused standard bomb, plus 1000 per superbomb used, plus 300 per level
    /// unit the top sits below the target. For example, target 6, top 4.5, scale 0.5, two bombs
    /// left and one superbomb used gives 2000+1000+900=3900; a total of 0 becomes 100.
    /// </summary>
    public static int GetScore()
    {
        int delta = Mathf.RoundToInt((Prefabs._Levelbars[0].transform.position.y / Level.scale - Prefabs._Levelbars[1].transform.position.y / Level.scale) * 300f);
        int usedSuperBombs = MenuManager.Superbomb - BombManager.TotalSuperBombs;
        int End = BombManager.TotalStandartBombs * 1000 + usedSuperBombs * 1000 + delta;
        if(End==0){
            End=100;
        }
        return End;
    }
    /// <summary>
    /// Coins are given only when the stored score for this level slot is 0: under 1500 gives 3,
    /// under 3000 gives 5, and anything higher gives 7. So 3900 earns 7 the first time and 0
    /// afterwards.
    /// </summary>
    public static int GetCoin(int Score)
    {
        int End = 0;
        MenuManager.LoadPrefsScore((MenuManager.EarthMoon - 1) * 10 + MenuManager.Level);

        if (MenuManager.Score[(MenuManager.EarthMoon - 1) * 10 + MenuManager.Level, MenuManager.NLevel - 1] == 0)
        {
            if (Score < 1500)
            {
                End = 3;
            }
            else
                if (Score < 3000)
                {
                    End = 5;
                }
                else
                {
                    End = 7;
                }
        }
        return End;
    }

    /// <summary>
    /// Consecutive frames in which the bar moved 0.01 or less.
    /// </summary>
    public static int noChangesCounter = 0;
    public static float StartAlgorithmTimer = 0;
    /// <summary>
    /// Stays true from Restart until the bar first moves during judging.
    /// </summary>
    public static bool noChangesFlag = true;
    public static bool StartAlgorithmTime = false;
    /// <summary>
    /// Seconds of judging; it is set to 3 and reused as the countdown value.
    /// </summary>
    public static float judgeTimer = 0.0f;

    	static public GameObject redLineRight;
	static public GameObject redLineLeft;
	public static float AlarmTimer;
	
    /// <summary>
    /// Each side enabled in ReadData gets an x of -(value*scale)+11.5+CenterBeamsX, which uses the
    /// same flip and centring as Level.Loading; a disabled side stays at -1000. Each line is
    /// created once per round, since Restart destroys the clones. A beam inside a zone tints BGleft
    /// if it is right of the main camera and BGright otherwise.
    /// </summary>
    public void LimitZones()
    {
        float right1 = -1000;
        float left1 = -1000;

        if (ReadData.checkRight != 0)
        {
            right1 = ReadData.right * Level.scale * -1 + 11.5f + Level.CenterBeamsX;

            if (!redLineRight)
            {
                redLineRight = (GameObject)Instantiate(Prefabs._Lines[0]);
                redLineRight.transform.parent = _this.transform;
                redLineRight.transform.position = new Vector3(right1, 7.736274f, 0);
            }
        }

        if (ReadData.checkLeft != 0)
        {
            left1 = ReadData.left * Level.scale * -1 + 11.5f + Level.CenterBeamsX;
			
 				if (!redLineLeft){
           				redLineLeft = (GameObject)Instantiate (Prefabs._Lines[1]);
						redLineLeft.transform.parent = _this.transform;
						redLineLeft.transform.position = new Vector3(left1, 7.736274f, 0);
						}
            
        }

        for (int i = 0; i < _beams.Length; i++)
        {
            if (_beams[i] != null)
            {
                if (_beams[i].RedZone(left1, right1))
                {
                    if (_beams[i].transform.position.x > Prefabs.MainCamera.transform.position.x)
                    {
                        if (GameObject.Find("BGleft"))
                            GameObject.Find("BGleft").renderer.material.color = new Color(1f, 0f, 0f, 112f / 255f);
                    }
                    else
                    {
                        if (GameObject.Find("BGright"))
                            GameObject.Find("BGright").renderer.material.color = new Color(1f, 0f, 0f, 112f / 255f);
                    }
                    RedZoneTouched = true;
                }
            }
        }
    }

    public static bool Allsleep()
    {
        return true;
    }
	
	
    public static bool ShakeWorldStatus = false;
    static public float Suma = 0.0f;

    /// <summary>
    /// Order matters: GameProcess uses _delta from the last LateUpdate, and currentheigth is read
    /// before the bar is moved below, so LateUpdate measures this frame's movement.
    /// </summary>
    public void Update()
    {
        if (Input.GetKey(KeyCode.Home))
        {
            Debug.Log("__DELETING BANNER Process ");
            BannerControl.BannerUpHide(true);
            Debug.Log("__DELETING BANNER");
        }
			
        if (ShakeWorldStatus)
        {
            ShakeWorld(8.0f, 0.75f, 10f);
        }



        if (_this._currentFadeFlashLevel == FadeFlashLevel.IN)            
        {
            FadeINLoading();
        }
        if (_this._currentFadeFlashLevel == FadeFlashLevel.OUT)            
        {
            FadeOUTLoading();
        }

        
        if (!Prefabs._FlashPlanes[0])
        {
            Prefabs._FlashPlanes[0] = GameObject.Find("FlashPlaneMenu");
        }

        GameProcess();
		if(countdownActive)
		{
			StartTimer3Seconds();
		}

        if (Prefabs._Levelbars[1])                       
        {
            currentheigth = Prefabs._Levelbars[1].transform.position.y;
        }
        timers += Time.deltaTime;

        

        // AlarmTimer advances only while ScreenEngine.reset is false; after 1 s the bombs are
        // counted and destruction begins.
        if (_currentProcess == ProcessBomb.WaitForExplode)
        {
            if (!ScreenEngine.reset)
            {
                AlarmTimer+=Time.deltaTime;
                if (AlarmTimer > 1.0f)
                {
                    FreezeAllBeams();
                    BombManager.CountBombs = BombManager.GetActualNumberOfBombs();
                    _currentProcess = ProcessBomb.Destroying;
                }
            }
        }

        if (_currentProcess == ProcessBomb.Destroying && !MenuManager.IsMenuScene)
        {
            Prefabs._Levelbars[1].transform.position = new Vector3(11f, GetHeightBar(), 0.15f);
            Prefabs._3DText[0].text = Mathf.RoundToInt(Prefabs._Levelbars[1].transform.position.y / Level.scale).ToString ();
            Prefabs._3DText[0].gameObject.transform.position = new Vector3(18f,
                                                                            Prefabs._Levelbars[1].transform.position.y + 1.25f,
                                                                            0.15f);
            Prefabs._3DText[0].renderer.material.SetColor("_Color", Color.red);
        }
	}


    /// <summary>
    /// Zooms in to 7.7 while shaking; ShakeWorld restores 7.9 when the amplitude runs out.
    /// </summary>
    public static void StartShake()
    {
        ShakeWorldStatus = true;
        timeShake = 0f;
        Prefabs.WorldCamera.orthographicSize = 7.7f;
        ShakeCount++;
    }

    /// <summary>
    /// The top bar must be strictly below the target; equal heights count as not finished.
    /// </summary>
    public static bool Finish()
    {
        bool End = false;
        if (Prefabs._Levelbars[1].transform.position.y < Prefabs._Levelbars[0].transform.position.y)
        {
            End = true;
        }
        else
        {
            End = false;
        }
        return End;
    }

	public class EditorGUIs : MonoBehaviour {
		
		void Start()
		{
			
		}
	}
	
	/// <summary>
	/// _delta is how far the height bar moved in this frame's Update.
	/// </summary>
	public void LateUpdate()
	{
		
        lastheigth = Prefabs._Levelbars[1].transform.position.y;
        _delta = Mathf.Abs(lastheigth - currentheigth);
		
	}
	
	private float _delta;
	private float currentheigth;
	private float lastheigth;
	private float maxDelta;

    private float timers = 0;
	
	
	/// <summary>
	/// Returns the highest collider top among the beams, starting from 0, or ReadData._LevelHeigth
	/// as soon as a beam has no rigidbody. As a side effect it sets Suma to the mean squared speed
	/// of beams above 0.1; for example, 0.05, 0.4 and 0.8 give (0.4+0.8)/2=0.6.
	/// </summary>
	public static float GetHeightBar()
    {
        float top = 0f;
        int i,movingCount=0;
        Suma = 0f;
        float speedSqr=0;
        for (i = 0; i < _beams.Length; i++)
        {
            if (_beams[i])
            {
                if (!_beams[i].rigidbody)
                {
                    return ReadData._LevelHeigth;
                }
                speedSqr=_beams[i].rigidbody.velocity.sqrMagnitude;
                if(speedSqr>0.1f)
                {
                    Suma+=speedSqr;
                    movingCount++;
                }
            }
        }

        if (movingCount != 0)
        {
            Suma /= movingCount;
        }
        else
        {
            Suma = 0;
        }

        for (i = 0; i < _beams.Length; i++)
        {
            if (_beams[i])
            {
               
                    if (top < _beams[i].collider.bounds.max.y)
                    {
                        top = _beams[i].collider.bounds.max.y;
                    }
                
            }
        }
        return top;
    }
    public static void FreezeAllBeams()
    {
    }
    /// <summary>
    /// Turns beams into physics bodies that can only move in X/Y and rotate about Z, and applies
    /// each beam's stored force (x,y) at point (z,w) when either force part exceeds 1. The loop
    /// returns at the first beam that already has a rigidbody.
    /// </summary>
    public static void ActivateAllBeams()
    {
        for (int bC = 0; bC < _beams.Length; bC++)
        {
            if (_beams[bC])
            {
                if (_beams[bC].rigidbody)
                {
                    return;
                }
                else
                {
                    _beams[bC].gameObject.GetComponent<BoxCollider>().enabled = true;
                    _beams[bC].gameObject.AddComponent<Rigidbody>();
                    _beams[bC].rigidbody.constraints = RigidbodyConstraints.FreezePositionZ |
                                                      RigidbodyConstraints.FreezeRotationX |
                                                      RigidbodyConstraints.FreezeRotationY;
                    Destroy(_beams[bC].touchZone);
                    if (Mathf.Abs(_beams[bC].impulse.x) > 1.0f || Mathf.Abs(_beams[bC].impulse.y) > 1.0f)
                    {
                        _beams[bC].gameObject.rigidbody.AddForceAtPosition(new Vector3(_beams[bC].impulse.x, _beams[bC].impulse.y, 0),
                                                                    new Vector3(_beams[bC].impulse.z, _beams[bC].impulse.w, 0));
                    }
                }
            }
        }

    }

    public static int ShakeCount = 0;
    /// <summary>
    /// Shakes the camera with amplitude A0-k*t times sin(-2π f t). With 0.75 and 10 the amplitude
    /// reaches 0 at t=0.075 s, after which the shake stops and the zoom resets. The offset (0,a,-a)
    /// is added to StartCameraPos.
    /// </summary>
    void ShakeWorld(float f,float A0,float k)
    {
        timeShake += Time.deltaTime;
        float a = (A0 - k * timeShake) * Mathf.Sin(-6.28312f * f * timeShake);
        if ((A0 - k * timeShake) < 0)
        {
            a = 0;
            timeShake = 0;
            ShakeWorldStatus = false;
            Prefabs.WorldCamera.orthographicSize = 7.9f;
        }

        Prefabs.WorldCamera.transform.position = StartCameraPos+new Vector3(0, a, -a);
    }

   public static bool DailyBonusAllowed=true;
    private static int FailCounterBanner=0;
	public static int ImplodeBanner=0;
	public static bool BannerImpl = false;

    /// <summary>
    /// Set by WinEvent; while it is set, Restart skips the loss checks until 300 s past TimeFive.
    /// </summary>
    private static bool DontShowFail5Min=false;
    private static float TimeFive=0f;

    /// <summary>
    /// Set on a win and cleared by the next Restart, which then skips restoring bombs.
    /// </summary>
    private static bool LastWin = false;

    private static float MinTime = 0f;
    private static float AvarageTIme = 100f;
    private static float av = 0f;
    private static int numbfr = 0;
    public static bool countdownActive = false;
}
