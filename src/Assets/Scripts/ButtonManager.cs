/*
 * Routes in-game button presses by numeric ID to gameplay actions, and runs the gift panel that
 * fans three extra buttons out from a gift position and folds them back. Restart must run at level
 * start: it finds the gift anchor, fills slots 90 to 92 of the static button table, and loads the
 * saved gift triple. It then enables one button per nonzero component and snaps the panel shut.
 * Pressed switches on the ID; the gift cases flip _currentGiftState and set processing, after
 * which Update calls ButtonsGift every frame to move the buttons until they settle. WinSave writes
 * the remaining gift triple, scores, money and super bombs back through MenuManager.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    public static GameManager GameManager;
    /// <summary>
    /// Blocks the reset, level select, win restart and store buttons (IDs 4, 9, 11, 13) while true;
    /// the other IDs ignore it.
    /// </summary>
    public static bool MyButtonsBlock;
    /// <summary>
    /// Fixed table of 100 slots. EnableButtons and Restart touch only the non-null entries, and
    /// Restart itself fills slots 90, 91 and 92 with the three gift buttons.
    /// </summary>
    public static Button[] _buttons = new Button[100];
    public static ButtonManager _this;
    /// <summary>
    /// Whether the gift panel is fanned out (opening) or folded (closing); Awake starts it closed,
    /// and ButtonsGift animates toward whichever state it holds.
    /// </summary>
    public static GiftButton _currentGiftState;
    /// <summary>
    /// Layout constants for ScaleButton: v1 to v4 place the button itself, and vinp and sinp place
    /// its two inner objects. The state-0 set sits at y -3.2 and the other set at -3.15, and
    /// ButtonID 2 uses the left-hand x values.
    /// </summary>
    private static Vector3 v1 = new Vector3(10.4f, -3.2f, 1);
    private static Vector3 v2 = new Vector3(15.6f, -3.2f, 1);
    private static Vector3 v3 = new Vector3(10.4f, -3.15f, 1);
    private static Vector3 v4 = new Vector3(15.6f, -3.15f, 1);
    private static Vector3 vinp1 = new Vector3(11.9f, -3.16f, 1.1f);
    private static Vector3 vinp2 = new Vector3(14.1f, -3.2f, 1.1f);
    private static Vector3 vinp3 = new Vector3(11.9f, -3.08f, 1.1f);
    private static Vector3 vinp4 = new Vector3(14.1f, -3.1f, 1.1f);
    private static Vector3 sinp1 = new Vector3(9.6f, -3.47f, 1.1f);
    private static Vector3 sinp2 = new Vector3(15.1f, -3.47f, 1.1f);
    private static Vector3 sinp3 = new Vector3(9.6f, -3.42f, 1.1f);
    private static Vector3 sinp4 = new Vector3(15.1f, -3.42f, 1.1f);

    /// <summary>
    /// Anchor the gift buttons fold into and fan out from. Restart finds it by the name "gift", and
    /// CloseGift and ButtonsGift read it, so it must be set before they run.
    /// </summary>
    public static Transform GiftButtonPos;

    public static int _ID;

    /// <summary>
    /// Latch so a gift toggle happens once: it is set to 1 after toggling and cleared by Update
    /// only while ScreenEngine.countf is 0.
    /// </summary>
    public static int assignOneTime;

    /// <summary>
    /// Gift availability per component: x for the extra-bomb button (slot 90), y for the raise
    /// button (91), z for the skip button (92). Restart enables a button when its component is
    /// nonzero, cases 6 to 8 act only when it equals 1, and using a gift sets it to 0.
    /// </summary>
    public static Vector3 giftVector;

    /// <summary>
    /// Shared scratch reference for ScaleButton; being static, it keeps the last scaled button
    /// between calls.
    /// </summary>
    private static Button stBut;
    /// <summary>
    /// True while the gift buttons are still moving. Update keeps calling ButtonsGift until it
    /// clears, and cases 6 to 8 refuse to act while it is set.
    /// </summary>
    public static bool processing;
    public static string _Result;

    public void Awake()
    {
        // Static handle so static code can reach the scene instance; the gift panel starts closed.
        _this = this;
        _currentGiftState = GiftButton.closing;
    }

    /// <summary>
    /// Shows a toggle-style button as selected or not. State 0 tints the inner object white and
    /// uses the y -3.2 layout, and any other state tints it gray and uses the -3.15 layout. Objects
    /// without a Button component are ignored.
    /// </summary>
    public static void ScaleButton(GameObject _but, int state)
    {
        stBut = _but.GetComponent<Button>();

        if (stBut != null)
        {
            if (state == 0)
            {
                MeshCreator.ColorButton(stBut.GOinside, Color.white);
                
                {
                    // ButtonID 2 gets the left-hand position set (x 10.4), and every other ID gets
                    // the right-hand one (x 15.6).
                    if (stBut.ButtonID == 2)
                    {
                        stBut.GOinside.transform.localPosition = vinp1;
                        stBut.GOinside2.transform.localPosition = sinp1;
                        _but.transform.localPosition = v1;
                    }
                    else
                    {
                        _but.transform.localPosition = v2;
                        stBut.GOinside.transform.localPosition = vinp2;
                        stBut.GOinside2.transform.localPosition = sinp2;
                    }
                }
            }
            else
            {
                MeshCreator.ColorButton(stBut.GOinside, Color.gray);
                
                {
                    if (stBut.ButtonID == 2)
                    {
                        stBut.GOinside.transform.localPosition = vinp3;
                        stBut.GOinside2.transform.localPosition = sinp3;
                        _but.transform.localPosition = v3;
                    }
                    else
                    {
                        _but.transform.localPosition = v4;
                        stBut.GOinside.transform.localPosition = vinp4;
                        stBut.GOinside2.transform.localPosition = sinp4;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets _enabled on every filled slot of _buttons and passes the same flag to Heart.Beat.
    /// </summary>
    public static void EnableButtons(bool enable)
    {
        foreach (Button but in _buttons)
        {
            if (but)
            {
                but._enabled = enable;    
            }
        }
        Heart.Beat(enable);
    }

    /// <summary>
    /// Prepares the buttons for a new level. The order matters: GiftButtonPos must be found before
    /// CloseGift uses it, and slots 90 to 92 must be filled before the FirstStart loop so those
    /// buttons are initialised too.
    /// </summary>
    public static void Restart()
    {
        PlayHavenControl.CallPlace(0);
        MeshCreator.ColorButton(Prefabs._Buttons[10].GetComponent<Button>().GOinside, Color.white);
        GiftButtonPos = GameObject.Find("gift").transform;

        _buttons[90] = Prefabs._Buttons[13].GetComponent<Button>();
        _buttons[91] = Prefabs._Buttons[14].GetComponent<Button>();
        _buttons[92] = Prefabs._Buttons[15].GetComponent<Button>();

        // Saved gift data is keyed by location plus ten per EarthMoon step; for example, location
        // 3 with EarthMoon 2 reads key 13. WinSave and case 8 use the same key.
        giftVector = GameManager.LoadPresent(GameManager._currentLocation+(MenuManager.EarthMoon - 1)*10);

        for (int k = 0; k < _buttons.Length; k = k + 1)
        if (_buttons[k])
        {
            _buttons[k].FirstStart();
        }

        // Image and enabled flag are set after FirstStart has run on every button. A zero
        // component shows the disabled image, and any other value shows the enabled one.
        if (giftVector.x == 0)
        {
            _buttons[90].ChangeImage("AddDynButtonDis.png");
            _buttons[90]._enabled = false;
        }
        else
        {
            _buttons[90]._enabled = true;
            _buttons[90].ChangeImage("AddDynButtonEn.png");
        }
        if (giftVector.y == 0)
        {
            _buttons[91].ChangeImage("UpCondButtonDis.png");
            _buttons[91]._enabled = false;
        }
        else
        {
            _buttons[91]._enabled = true;
            _buttons[91].ChangeImage("UpCondButtonEn.png");
        }
        if (giftVector.z == 0)
        {
            _buttons[92].ChangeImage("SkipLevelButtonDis.png");
            _buttons[92]._enabled = false;
        }
        else
        {
            _buttons[92]._enabled = true;
            _buttons[92].ChangeImage("SkipLevelButtonEn.png");
        }

      if (Prefabs._Buttons[11])
      {
          Prefabs._Buttons[11].GetComponent<Button>().FirstStart();
      }
        // Snaps the gift panel shut so a new level starts with no buttons fanned out.
        CloseGift();
    }

    public static void AssignID(int ID)
    {
        _ID = ID;
    }

    /// <summary>
    /// Central handler for every button ID: it records the ID in _ID, then dispatches. IDs without
    /// a case do nothing.
    /// </summary>
    public static void Pressed(int ID)
    {
        _ID = ID;
        switch (ID)
        {
            case 5: // GIFT 
                // The gift panel can only be toggled while the game waits for the player; setting
                // processing starts the animation in Update.
                if (GameManager._currentProcess == ProcessBomb.WaitForPlayer)
                {
                    processing = true;

                    // assignOneTime blocks a second toggle until Update clears the latch, so
                    // repeated presses before then flip the state only once.
                    if (assignOneTime == 0)
                    {
                        if (_currentGiftState == GiftButton.opening)
                        {
                            _currentGiftState = GiftButton.closing;
                        }
                        else
                        {
                            _currentGiftState = GiftButton.opening;
                        }
                        assignOneTime = 1;

                        ButtonsGift();
                    }
                }
                break;
            case 0: // HOME
                Time.timeScale = 1;
                Win.DelImmediately();
                GameManager.StartLoadingMenu(8);
            PlayHavenControl.CallPlace(5);
                break;
            case 6: // UPSUPERBOMB
                if (processing == false)
                {
                    // Acts only with the panel open, no animation running and the extra-bomb gift
                    // still at 1. It spends the gift, closes the panel if the latch is clear, and
                    // adds one standard bomb to the counter shown by Digits.
                    if (_currentGiftState == GiftButton.opening)
                        if (giftVector.x == 1)
                        {
                            giftVector = new Vector3(0, giftVector.y, giftVector.z);
                            processing = true;

                            // Inside this branch the state is always opening, so a clear latch
                            // here means the panel closes.
                            if (assignOneTime == 0)
                            {
                                if (_currentGiftState == GiftButton.opening)
                                {
                                    _currentGiftState = GiftButton.closing;
                                }
                                else
                                {
                                    _currentGiftState = GiftButton.opening;
                                }
                                assignOneTime = 1;
                            }
                            BombManager.TotalStandartBombs++;
                            Digits.rightint = BombManager.TotalStandartBombs;
                            if (giftVector.x == 0)
                            {
                                _buttons[90].ChangeImage("AddDynButtonDis.png");
                                _buttons[90]._enabled = false;
                            }

                            ButtonsGift();
                            // Digits.Show makes the counters redraw for a few frames so the new
                            // bomb total appears.
                            Digits.Show();
                        }
                }
                break;
            case 7: // BOMBSHIFT
                if (processing == false)
                {
                    if (_currentGiftState == GiftButton.opening)
                        if (giftVector.y == 1)
                        {
                            // Raises level bar 0 by 2.5 world units; the y gift is spent just
                            // below.
                            Prefabs._Levelbars[0].transform.position = new Vector3(
                                Prefabs._Levelbars[0].transform.position.x,
                                Prefabs._Levelbars[0].transform.position.y + 2.5f,
                                Prefabs._Levelbars[0].transform.position.z);

                            processing = true;

                            if (giftVector.y == 1)
                            {
                                giftVector = new Vector3(giftVector.x, 0, giftVector.z);
                            }


                            if (assignOneTime == 0)
                            {
                                if (_currentGiftState == GiftButton.opening)
                                {
                                    _currentGiftState = GiftButton.closing;
                                }
                                else
                                {
                                    _currentGiftState = GiftButton.opening;
                                }
                                assignOneTime = 1;
                            }

                            if (giftVector.y == 0)
                            {
                                _buttons[91].ChangeImage("UpCondButtonDis.png");
                                _buttons[91]._enabled = false;
                            }

                            ButtonsGift();
                            // The label shows the bar height in level units, rounded; for example,
                            // y 10 with Level.scale 2.5 gives 4. It is placed at x 18, 1.25 above
                            // the bar, and tinted light blue.
                            Prefabs._3DText[1].text = Mathf.RoundToInt(Prefabs._Levelbars[0].transform.position.y / Level.scale).ToString();
                            Prefabs._3DText[1].gameObject.transform.position = 
                                new Vector3(18,
                                           Prefabs._Levelbars[0].transform.position.y + 1.25f, .15f);
                            Prefabs._3DText[1].renderer.material.SetColor("_Color", new Color(0, 0.7058824f, 1.0f, 1));
                        }
                }
                break;
            case 8: // FINISH
                if (processing == false)
                    if (_currentGiftState == GiftButton.opening)
                        if (giftVector.z == 1)
                        {
                            processing = true;
                            // x and y are taken from the saved record here, so this case keeps the
                            // stored values of the other two gifts rather than the in-memory ones,
                            // then clears z.
                            giftVector = GameManager.LoadPresent(GameManager._currentLocation+(MenuManager.EarthMoon-1)*10);
                            giftVector = new Vector3(giftVector.x, giftVector.y, 0);
                            processing = true;

                            if (assignOneTime == 0)
                            {
                                if (_currentGiftState == GiftButton.opening)
                                {
                                    _currentGiftState = GiftButton.closing;
                                }
                                else
                                {
                                    _currentGiftState = GiftButton.opening;
                                }
                                assignOneTime = 1;
                            }
                            if (giftVector.z == 0)
                            {
                                _buttons[92].ChangeImage("SkipLevelButtonDis.png");
                                _buttons[92]._enabled = false;
                            }
                            ButtonsGift();

                            // Restores super bombs to the saved count and freezes time with
                            // timeScale 0, then raises the win event with WinBool set.
                            BombManager.TotalSuperBombs = MenuManager.Superbomb;
                            Time.timeScale = 0;
                            GameManager.WinBool = true;
                            GameManager.WinEvent(false);
                        }
                break;
            case 2: // RIGHT
                // LEFT and RIGHT switch the selected bomb type between 1 and 0. The visuals swap
                // only when the selection actually changes, so a repeated press only re-sets the
                // value.
                if (BombManager.currentBombSelected == 1)
                {
                    MeshCreator.ColorButton(Prefabs._Buttons[9], Color.gray);
                    MeshCreator.ColorButton(Prefabs._Buttons[10], Color.white);
                    ScaleButton(Prefabs._Buttons[9], 1);
                    ScaleButton(Prefabs._Buttons[10], 0);
                }
                BombManager.currentBombSelected = 0;
                break;
            case 1: // LEFT
                if (BombManager.currentBombSelected == 0)
                {
                    MeshCreator.ColorButton(Prefabs._Buttons[10], Color.gray);
                    MeshCreator.ColorButton(Prefabs._Buttons[9], Color.white);
                    ScaleButton(Prefabs._Buttons[9], 0);
                    ScaleButton(Prefabs._Buttons[10], 1);
                }
                BombManager.currentBombSelected = 1;
                break;
            case 3: // FIRE
                // FIRE works only while waiting for the player. It closes an open gift panel,
                // starting the closing animation, and detonates all placed bombs, or shows alert 0
                // when none are placed.
                if (GameManager._currentProcess == ProcessBomb.WaitForPlayer)
                {
                    ScreenEngine.reset = true;
                    if (_currentGiftState == GiftButton.opening)
                    {
                        processing = true;
                        _currentGiftState = GiftButton.closing;
                    }

                    if (GameManager.IsThereAnyBomb())
                    {
                        GameManager.ExplodeAll();
                        BombManager.ApplyDamageBool = true;
                    }
                    else
                    {
                        Allert.ViewAllert(0);
                    }
                }
                break;
            case 4: // RESET
                if (MyButtonsBlock == false)
                    {
                        // During destruction, the 3-second wait or the finish phase, the level
                        // restarts keeping its bombs; in any other phase the placed bombs are
                        // reset first.
                        if (GameManager._currentProcess == ProcessBomb.Destroying ||
                            GameManager._currentProcess == ProcessBomb.Waiting3sec ||
                            GameManager._currentProcess == ProcessBomb.Finish)
                        {
                                GameManager.RestartWithBombs = true;
                        }
                        else
                        {
                            GameManager.RestartWithBombs = false;
                            BombLoad.ResetAll();
                        }
                   
                    

                    if (GameManager._currentProcess == ProcessBomb.Destroying ||
                        GameManager._currentProcess == ProcessBomb.Waiting3sec || 
                        GameManager._currentProcess == ProcessBomb.Finish)
                    {
                        GameManager.RestartWithBombs = true;
                    }
                    else
                    {
                        GameManager.RestartWithBombs = false;
                        BombLoad.ResetAll();
                    }
                    Win.Hide();

                    GameManager.Restart();
                }

                break;

            case 9: // buttonSelect
                if (MyButtonsBlock == false)
                {
                    // timeScale is put back to 1 because case 8 sets it to 0.
                    Time.timeScale = 1;
                    Unlock.DelImmediately();
                    GameManager.StartLoadingMenu(5 + MenuManager.EarthMoon);
                }
                break;
            case 11: // buttonrestartWin
                if (MyButtonsBlock == false)
                {
                    Time.timeScale = 1;

                    Win.Hide();
                    // NextLevel below 16 restarts at that level and stores it under
                    // "CurrentLevel". Otherwise, when NextLevel is 77 and the location is new, the
                    // combined index picks what to unlock, and every remaining case loads the
                    // menu.
                    if (MenuManager.NextLevel < 16)
                    {
                        MenuManager.NLevel = MenuManager.NextLevel;
                        PlayerPrefs.SetInt("CurrentLevel", MenuManager.NLevel);
                        GameManager.Restart();
                    }
                    else
                        if (MenuManager.NextLevel == 77 && MenuManager.IsNewLocation)
                        {
                            // The combined index is Level plus ten per EarthMoon step; values 1
                            // and 15 have dedicated unlocks, and any other value unlocks that
                            // level.
                            switch (((MenuManager.EarthMoon - 1) * 10) + MenuManager.Level)
                            {
                                case 1:
                                    Unlock.UnlockEarth();
                                    break;
                                case 15:
                                    Unlock.UnlockMoon();
                                    break;
                                default:
                                    Unlock.UnlockLevel(((MenuManager.EarthMoon - 1) * 10) + MenuManager.Level);
                                break;
                            }

                        }
                        else
                        {
                            GameManager.StartLoadingMenu(5 + MenuManager.EarthMoon);
                        }
                }
                break;

            case 13:
                if (MyButtonsBlock == false)
                {
                    // The store opens only outside the destroy, wait-for-explode and 3-second
                    // phases, and only when no fade is showing.
                    if (GameManager._currentProcess != ProcessBomb.Destroying &&
                        GameManager._currentProcess != ProcessBomb.WaitForExplode &&
                        GameManager._currentProcess != ProcessBomb.Waiting3sec &&
                        Fade._Show == false)
                    {
                        Prefabs._Buttons[5].SetActiveRecursively(true);
                        MenuManager.Fade(Prefabs._Buttons[5], 0);

                        Prefabs._Buttons[12].GetComponent<StoreList>().UpdateDigits();

                        // Super bombs used this level; for example, 5 saved minus 3 remaining
                        // gives 2.
                        GameManager.usedsuperbomb = MenuManager.Superbomb -
                                                    BombManager.TotalSuperBombs;

                        Prefabs._Buttons[5].GetComponent<Fade>().Show();
                        // Sets Buttonclick.enable and marks buttons 0 to 2 OFF while the store
                        // panel is shown.
                        Buttonclick.enable = true;
                        Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = true;
                        Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = true;
                        Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = true;
                    }
                }
                break;
            default:
                break;
        } // end switch ID
    } // Pressed end

    /// <summary>
    /// Commits a finished level: it saves what is left of the gift triple, keeps the best score,
    /// adds coins, stores super bombs and decides whether a new location opens.
    /// </summary>
    public static void WinSave()
    {
        // Checked before NLevel and Level are reloaded below, so it uses the menu-side values. The
        // single & evaluates both operands, so the Score lookup runs even when NLevel is not 7.
        if (MenuManager.NLevel - 1 == 6 & MenuManager.Score[(MenuManager.EarthMoon - 1)*10 + MenuManager.Level, MenuManager.NLevel - 1] == 0)
        {
           GameManager.BannerImpl = true;
        }
        GameManager.SavePresent(GameManager._currentLocation+(MenuManager.EarthMoon-1)*10, Mathf.RoundToInt(giftVector.x), Mathf.RoundToInt(giftVector.y), Mathf.RoundToInt(giftVector.z));

        // Level is stored one below _currentLocation; for example, location 3 gives Level 2.
        MenuManager.NLevel = GameManager._currentLevel;
        MenuManager.Level = GameManager._currentLocation - 1;
        MenuManager.LoadPrefsScore((MenuManager.EarthMoon - 1)*10 + MenuManager.Level);
        MenuManager.IsNewLocation = MenuManager.IsNewLocationM();
        // Only a better score is written, and TotalScore grows by the improvement; for example, an
        // old 300 and a new 500 add 200.
        if (MenuManager.Score[(MenuManager.EarthMoon - 1)*10 + MenuManager.Level, MenuManager.NLevel - 1] < MenuManager.CurrentScore)
        {
            MenuManager.TotalScore = MenuManager.TotalScore + MenuManager.CurrentScore -
                                     MenuManager.Score[(MenuManager.EarthMoon - 1)*10 + MenuManager.Level, MenuManager.NLevel - 1];
            MenuManager.Score[(MenuManager.EarthMoon - 1)*10 + MenuManager.Level, MenuManager.NLevel - 1] = MenuManager.CurrentScore;
        }
        MenuManager.SavePrefsScore((MenuManager.EarthMoon - 1)*10+MenuManager.Level);
        MenuManager.Money += GameManager._currentcoins;
        MenuManager.Superbomb = BombManager.TotalSuperBombs;
        MenuManager.SaveVar();
        MenuManager.NextLevel = MenuManager.FindNextLevel();

        // A result of 77 from FindNextLevel together with a new location opens a location. With
        // Version set, the next city is activated and saved; otherwise a full banner is flagged.
        if (MenuManager.NextLevel == 77 && MenuManager.IsNewLocation)
        {
            GameManager.ImplodeBanner++;
            if (MenuManager.Version)
            {
                MenuManager.citiesActive[MenuManager.FindNextLocation()+(MenuManager.EarthMoon-1)*10] = true;
                MenuManager.SavePrefsCity();
            }
            else
            {
                MenuManager.ShowFullBanner = true;
            }
        }

        StoreManager.UpdateNumberOfMoney();
    }

    /// <summary>
    /// Finds the GameManager component lazily by object name, since the static field starts unset.
    /// </summary>
    public void Update()
    {
        if (!GameManager)
        {
            GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        }

        // Clears the gift latch whenever ScreenEngine.countf is 0, which allows the next toggle.
        if (ScreenEngine.countf == 0)
        {
            assignOneTime = 0; // reset to pressed giftbutton again
        }
        if (processing)
        {
            ButtonsGift();
        }
    }

    /// <summary>
    /// One animation step for the gift panel, called each frame while processing is set. Nothing
    /// moves while Prefabs._Buttons[8] is inactive, and processing then stays true.
    /// </summary>
    public static void ButtonsGift()
    {
        if (processing == true)
            if (Prefabs._Buttons[8].active == true)
            {
                if (_currentGiftState == GiftButton.opening)
                {
                    // Lerp with t = deltaTime*5 covers a fixed fraction of the remaining distance
                    // per frame, about 8% at 60 fps. The buttons therefore ease in and never
                    // exactly arrive, so the threshold checks below end the animation.
                    Prefabs._Buttons[13].transform.position = Vector3.Lerp(Prefabs._Buttons[13].transform.position,
                                                                           new Vector3(
                                                                               GiftButtonPos.position.x + 2.1f,
                                                                               GiftButtonPos.position.y - 2.5f, -1),
                                                                           Time.deltaTime*5f);
                    Prefabs._Buttons[14].transform.position = Vector3.Lerp(Prefabs._Buttons[14].transform.position,
                                                                           new Vector3(GiftButtonPos.position.x,
                                                                                       GiftButtonPos.position.y - 2.5f, -1),
                                                                           Time.deltaTime*5f);
                    Prefabs._Buttons[15].transform.position = Vector3.Lerp(Prefabs._Buttons[15].transform.position,
                                                                           new Vector3(
                                                                               GiftButtonPos.position.x - 2.1f,
                                                                               GiftButtonPos.position.y - 2.5f, -1),
                                                                           Time.deltaTime*5f);
                    // Opening ends once the middle button is within 0.05 of its target, 2.5 below
                    // the anchor.
                    if (Prefabs._Buttons[14].transform.position.y < GiftButtonPos.position.y - 2.45f)
                    {
                        processing = false;
                    }
                }
                if (_currentGiftState == GiftButton.closing)
                {
                    Prefabs._Buttons[13].transform.position = Vector3.Lerp(Prefabs._Buttons[13].transform.position,
                                                                           new Vector3(GiftButtonPos.position.x,
                                                                                       GiftButtonPos.position.y, -1),
                                                                           Time.deltaTime*5f);
                    Prefabs._Buttons[14].transform.position = Vector3.Lerp(Prefabs._Buttons[14].transform.position,
                                                                           new Vector3(GiftButtonPos.position.x,
                                                                                       GiftButtonPos.position.y, -1),
                                                                           Time.deltaTime*5f);
                    Prefabs._Buttons[15].transform.position = Vector3.Lerp(Prefabs._Buttons[15].transform.position,
                                                                           new Vector3(GiftButtonPos.position.x,
                                                                                       GiftButtonPos.position.y, -1),
                                                                           Time.deltaTime*5f);
                    // Closing ends once the middle button is within 0.05 of the anchor's y.
                    if (Prefabs._Buttons[14].transform.position.y > GiftButtonPos.position.y - .05f)
                    {
                        processing = false;
                    }
                }
            }
    }

    /// <summary>
    /// Places the three gift buttons, found by object name, directly on the anchor and stops any
    /// running animation; GiftButtonPos must already be set.
    /// </summary>
    public static void CloseGift()
    {
        GameObject.Find("+1bombButton").transform.position = new Vector3(GiftButtonPos.position.x,
                                                                         GiftButtonPos.position.y, -1);
        GameObject.Find("higherButton").transform.position = new Vector3(GiftButtonPos.position.x,
                                                                         GiftButtonPos.position.y, -1);
        GameObject.Find("SkipButton").transform.position = new Vector3(GiftButtonPos.position.x,
                                                                       GiftButtonPos.position.y, -1);
        processing = false;
    }
}
