/*
 * Turns a game object into a tappable menu button. Each frame Update asks ButtonClass about
 * presses, holds and releases on its own object. While held it greys the button and any Inside
 * objects, and turns them white again when the finger leaves or drifts. On a release close to the
 * press point it either opens a menu through MenuManager (IDtoOPEN) or, when IDtoOPEN is zero,
 * runs the action for ID. The static enable flag is shared by every instance and by Exit, Fade,
 * Define_Number and List; they clear it while an overlay animates so buttons behind it ignore
 * touches. The static helpers refresh counters after a purchase and mark all cities unlocked.
 */
using UnityEngine;

public class Buttonclick : MonoBehaviour
{
    /// <summary>
    /// Shared by all buttons; while it is false, buttons outside the popup ID group ignore touches.
    /// Exit, Fade and the IDtoOPEN == 7 dialog clear it, and the matching close paths set it back.
    /// </summary>
    static public bool enable = true;

    /// <summary>
    /// When above zero, a release opens this menu index through MenuManager instead of running the
    /// ID switch; 6 and 7 also set EarthMoon to 1 and 2.
    /// </summary>
    public int IDtoOPEN;
    /// <summary>
    /// Chooses the release action when IDtoOPEN is zero, and also decides whether Update takes the
    /// popup branch.
    /// </summary>
    public int ID;

    MenuManager MenuManager;

    GameObject GO;
    /// <summary>
    /// Static, so case 81 and the static UnlockAllLocations share it.
    /// </summary>
    static Planet Pl;
    public Volume Vol;

    Win wn;
    Unlock unlck;


    static public void SetEnable(bool value)
    {
        enable = value;
    }

    static public bool GetEnable()
    {
        return enable;

    }

    static Color color_white = Color.white;
    static Color color_grey = Color.gray;


    /// <summary>
    /// Objects whose name contains "Mesh" are tinted through MeshCreator.ColorButton. Others get
    /// their material colour replaced outright with gray, alpha included.
    /// </summary>
    public void SetGray()
    {
        if (gameObject.name.IndexOf("Mesh") == -1) { gameObject.renderer.material.color = Color.gray;}
        else { MeshCreator.ColorButton(gameObject, color_grey); }
        // Objects listed in Inside are always recoloured through MeshCreator, whatever their
        // names.
        if (Inside.Length > 0)
        {
            for (int i = 0; i < Inside.Length; i++)
            {
                MeshCreator.ColorButton(Inside[i], color_grey);
            }
        }
    }


    public void SetWhite()
    {
        // Unlike SetGray, this keeps the material's current alpha, so a faded button stays faded
        // while turning white.
        if (gameObject.name.IndexOf("Mesh") == -1) { gameObject.renderer.material.color = new Color(1f, 1f, 1f, gameObject.renderer.material.color.a); }
        else { MeshCreator.ColorButton(gameObject, color_white); }
        if (Inside.Length > 0)
        {
            for (int i = 0; i < Inside.Length; i++)
            {
                MeshCreator.ColorButton(Inside[i], color_white);
            }
        }
    }


    /// <summary>
    /// True while the button is drawn as held; it must be whitened once the touch ends or moves
    /// away.
    /// </summary>
    bool pressed;
    /// <summary>
    /// Frame-rate estimate that scroll-list buttons use to turn the hold delay into a frame count;
    /// it stays 1 until first measured.
    /// </summary>
    public float TempTime = 1;
    /// <summary>
    /// Where the touch went down; holds and releases compare against it to tell a tap from a drag.
    /// </summary>
    Vector2 _start;
    Vector2 Finish;
    Vector2 V2Now;
    /// <summary>
    /// When true, a press never marks the button pressed or greys it, but release actions still
    /// run.
    /// </summary>
    public bool GrayOff;
    /// <summary>
    /// Skips the distance check, so the button fires even after the finger has moved.
    /// </summary>
    public bool MoveEscape;
    /// <summary>
    /// Blocks this one button while the others keep working. The ad cases set it, and Fade's hide
    /// clears it on three buttons.
    /// </summary>
    public bool OFF;
    /// <summary>
    /// If this object also reports a release in the same frame, this button's release is ignored.
    /// </summary>
    public GameObject UpperLayerObj;
    public bool InScroolList;
    public bool NoColor;
    public GameObject[] Inside;
    /// <summary>
    /// -1 means no pending press. After a press in a scroll list it counts frames, so a touch that
    /// turns into a scroll does not grey the button.
    /// </summary>
    int touchCounter = -1;


    void Start()
    {
        // Looked up once; if no object named Menu exists, the field stays unset.
        if (GameObject.Find("Menu")) MenuManager = GameObject.Find("Menu").GetComponent<MenuManager>();

    }

    void Update()
    {

        // Advances once per frame, only while a scroll-list press is pending.
        if (InScroolList && touchCounter > -1)
        {
            touchCounter += 1;
        }
        // Popup buttons react to press and release regardless of enable, OFF or finger movement,
        // so dialogs stay usable while everything behind them is disabled.
        if ((ID == 60) || (ID == 61) || (ID == 62) || (ID == 63) || (ID == 18) || (ID == 19) || (ID == 64) || (ID == 65) || (ID == 66))
        {

            if (ButtonClass.ButtonDown(gameObject)) { pressed = true; SetGray(); }
            // Finger slid off while holding: restore white without firing.
            if (pressed && !ButtonClass.Button(gameObject)) { pressed = false; SetWhite(); }

            if (ButtonClass.ButtonUp(gameObject))
            {
                SetWhite();
                switch (ID)
                {

                    // Cases that close the elements[11] dialog set enable back to true, undoing
                    // the false set when it was opened in the IDtoOPEN == 7 path.
                    case 60: MenuManager.elements[11].SetActiveRecursively(false); enable = true; break;

                    // The dialog is closed here only when MenuManager.Version is true.
                    case 61: StoreManager.SponsorPay(SponsorPayActivity.showUnlock); if (MenuManager.Version) { MenuManager.elements[11].SetActiveRecursively(false); enable = true; } break;

                    case 63: Message.Hide(); enable = true; break;

                    case 62: StoreManager.StoreBuy(coins.dm_buyapp, 0); MenuManager.elements[11].SetActiveRecursively(false); enable = true; break;

                    case 18: Exit.Hide(); break;

                    // Ends the logged session event before quitting.
                    case 19: intro.FlurryAgent.EndLogEvent("Session"); Application.Quit(); break;

                    // Closes elements[12] and re-enables both this class and ButtonBuy.
                    case 64: MenuManager.elements[12].SetActiveRecursively(false); enable = true; ButtonBuy._enabled = true; break;

                    case 65: Rate.Hide(); enable = true; break;

                    case 66: Application.OpenURL("https://play.google.com/store/apps/details?id=com.bratalin.demolitionmaster"); Rate.Hide(); enable = true; break;



                }
            }
        }
        else
        {


            // The held look is dropped when the finger leaves the button, or when it moves more
            // than 1 (squared distance) from the start; the movement test ignores enable and OFF.
            if (pressed)
            {
                V2Now = ButtonClass.Koord();
                if ((!ButtonClass.Button(this.gameObject) && enable && !OFF) || ((_start - V2Now).sqrMagnitude > 1))
                {
                    pressed = false; if (!NoColor) SetWhite();
                }
            }

            // A fresh press records the start point; with GrayOff the press is remembered only
            // through _start.
            if (ButtonClass.ButtonDown(this.gameObject) && enable && !OFF)
            {
                _start = ButtonClass.Koord();

                if (!GrayOff)
                {
                    pressed = true;
                    // Starting the counter at 0 begins the scroll-list delay counted at the top of
                    // Update.
                    touchCounter = 0;
                }

            }

            if (ButtonClass.Button(this.gameObject) && enable && !OFF)
            {
                V2Now = ButtonClass.Koord();

                if (!GrayOff)
                {

                    // A hold greys the button only while the finger stays within sqrt(0.5), about
                    // 0.71 units, of the start, unless MoveEscape is set.
                    if (((_start - V2Now).sqrMagnitude) < 0.5f || MoveEscape)
                    {

                        if (InScroolList)
                        {
                            // TempTime becomes the current frame rate; when time is paused, 20 is
                            // assumed instead.
                            if (Time.timeScale > 0) { TempTime = 1 / Time.deltaTime; }
                            else { TempTime = 20; }
                        }

                        // Outside scroll lists the button greys at once. Inside one, the counter
                        // must exceed 0.0552 * TempTime: at 60 fps that is 3.31, so the counter
                        // must reach 4; at the paused value 20 it is 1.1, so it must reach 2.
                        if ((touchCounter > 0.0552f * TempTime) || !InScroolList)
                        {
                            // Resetting to -1 stops the counting, so the grey is applied once per
                            // hold.
                            pressed = true; touchCounter = -1; if (!NoColor) SetGray();
                        }
                    }
                }


            }
            if (ButtonClass.ButtonUp(this.gameObject) && enable && !OFF)
            {

                // Returning here skips this button's action entirely.
                if ((UpperLayerObj != null) && (ButtonClass.ButtonUp(UpperLayerObj))) { return; }
                Finish = ButtonClass.Koord();

                // The same 0.5 squared-distance tap test is applied at release, so a drag that
                // ends away from its start does nothing.
                if (((_start - Finish).sqrMagnitude < 0.5f) || MoveEscape)
                {


                    if (!NoColor) SetWhite();


                    if (IDtoOPEN > 0)
                    {
                        // EarthMoon records the chosen world; later cases open menu 5 + EarthMoon,
                        // which is 6 or 7.
                        if (IDtoOPEN == 6) MenuManager.EarthMoon = 1;
                        if (IDtoOPEN == 7) MenuManager.EarthMoon = 2;

                        // Opening menu 7 while MenuManager.Version is false shows the elements[11]
                        // dialog instead, and disables other buttons until popup ID 60 closes it
                        // (or 62, or 61 when Version is true).
                        if ((IDtoOPEN == 7) & (!MenuManager.Version))
                        {
                            MenuManager.elements[11].SetActiveRecursively(true);
                            enable = false;
                        }
                        else
                        {

                        MenuManager.ActiveMenu(IDtoOPEN);
                        }

                    }


                    if (IDtoOPEN == 0)
                    {
                        switch (ID)
                        {

                            // Volume steppers find the Volume component through an object named
                            // like this button's parent.
                            case 71: Vol = GameObject.Find(gameObject.transform.parent.name).GetComponent<Volume>(); Vol.Less(); break;

                            case 72: Vol = GameObject.Find(gameObject.transform.parent.name).GetComponent<Volume>(); Vol.More(); break;

                            // Store link cases choose between two targets depending on a
                            // MenuManager flag.
                            case 55: if (MenuManager.Amazon) { Application.OpenURL("http://www.amazon.com/BrataLin-Demolition-Master-3D/dp/B005K0TRT0"); } else {  Application.OpenURL("market://details?id=com.bratalin.dm3dandlite2"); } break;

                            case 54: if (MenuManager.Amazon) { Application.OpenURL("http://www.amazon.com/BrataLin-Demolition-Master-3D-Holidays/dp/B007IW45GS"); } else {  Application.OpenURL("market://details?id=com.bratalin.dm3dholidays"); } break;

                            case 56: if (MenuManager.Amazon) { Application.OpenURL("http://www.amazon.com/TalviRia-Implode-3D/dp/B009UVY9HK"); } else {  Application.OpenURL("market://details?id=com.bratalin.dm3dandlite2"); } break;

                            // Like case 55, but also removes the exit panel.
                            case 51: if (MenuManager.Amazon) { Application.OpenURL("http://www.amazon.com/BrataLin-Demolition-Master-3D/dp/B005K0TRT0"); } else {  Application.OpenURL("market://details?id=com.bratalin.dm3dandlite2"); } Exit.Del(); break;                            

                            case 52: Exit.Del(); break;

                            case 40: ButtonManager.Pressed(4); break;

                            case 41: ButtonManager.Pressed(9); PlayHavenControl.CallPlace(5); break;

                            // If ImplodeBanner is above 1, it is reset to 0 and
                            // ButtonManager.Pressed(11) is skipped this time.
                            case 42: PlayHavenControl.CallPlace(1); if (GameManager.ImplodeBanner > 1) GameManager.ImplodeBanner = 0; else ButtonManager.Pressed(11); break;

                            case 43: ButtonManager.Pressed(13); break;



                            case 31: GameObject.Find("ListShop").GetComponent<StoreList>().Next(); break;


                            case 84: MenuManager._currentFadeFlash = FadeFlash.IN; break;

                            // Expects the Planet component two levels up the hierarchy.
                            case 81: Pl = this.gameObject.transform.parent.parent.GetComponent<Planet>(); Pl.DelBlock(); break;

                            case 111: MenuManager.ActiveMenu(5 + MenuManager.EarthMoon); break;

                            case 112: MenuManager.ActiveMenu(9); break;

                            case 113:

                                // NextLevel values up to 15 go to menu 9 and become the level to
                                // load. Larger values return to the world menu, or unlock content
                                // when NextLevel is 77 and the location is new.
                                if (MenuManager.NextLevel > 15)
                                {

                                    if ((MenuManager.NextLevel == 77) & (MenuManager.IsNewLocation))
                                    {
                                        // For example, EarthMoon 2 and Level 5 give 15, which
                                        // unlocks the moon; EarthMoon 1 and Level 1 give 1, which
                                        // unlocks the earth; any other value unlocks that level.
                                        int location = (MenuManager.EarthMoon - 1) * 10 + MenuManager.Level;
                                        switch (location)
                                        {
                                            case 1: Unlock.UnlockEarth(); break;
                                            case 15: Unlock.UnlockMoon(); break;
                                            default: Unlock.UnlockLevel(location); break;
                                        }


                                        MenuManager.ActiveMenu(12);

                                    }
                                    else
                                    {
                                        MenuManager.ActiveMenu(5 + MenuManager.EarthMoon);

                                    }
                                }
                                else
                                {
                                    MenuManager.ActiveMenu(9);
                                    MenuManager.NLevel = MenuManager.NextLevel;
                                }
                                break;

                            case 114: MenuManager.ActiveMenu(3); break;

                            case 121: MenuManager.ActiveMenu(5 + MenuManager.EarthMoon); break;

                            case 15: Message.Hide(); ButtonBuy.SaleTime(false); break;

                            case 16: break;

                            // Toggles the exit panel using the state Exit sets when its slide
                            // finishes.
                            case 17: if (Exit.state == 0) Exit.Show(); else Exit.Hide(); break;

                            case 21: break;

                            // Purchases 22 to 24 also refresh the money banner; 231 and 232 do
                            // not.
                            case 22: ButtonBuy.Buy(null, 1); ButtonShopHide(false); Message.UpdateMoneyBanner(); break; 

                            case 23: ButtonBuy.Buy(null, 2); ButtonShopHide(false); Message.UpdateMoneyBanner(); break;

                            case 24: ButtonBuy.Buy(null, 3); ButtonShopHide(false); Message.UpdateMoneyBanner(); break;

                            case 231: ButtonBuy.Buy(null,1); ButtonShopHide(false); break;

                            case 232: ButtonBuy.Buy(null,2); ButtonShopHide(false); break;

                            case 207: ButtonShopHide(true); break;

                            // The ad starts at most once per Win.firstpress. With no connection,
                            // NoConnect is shown and firstpress stays set, so the button can be
                            // tried again. When no video is available, nothing happens.
                            case 233: if (Win.firstpress)
                                {
                                    Debug.Log("1_press");
                                    if (Application.internetReachability == NetworkReachability.NotReachable)
                                    {
                                        Win.NoConnect();
                                    }
                                    else
                                    {
                                        if (VungleAndroid.isVideoAvailable())
                                        {
                                            BannerControl.SkipPlayHavenOnResume(true);
                                            StoreManager.VungleFlag = true;
                                            VungleAndroid.playAd(true, ButtonBuy.GetDeviceID());
                                            Win.firstpress = false;
                                            // Keeps this button grey and inert; the end of Fade's
                                            // hide clears OFF on buttons 0 to 2.
                                            OFF = true;
                                            SetGray();

                                        }
                                    }
                                }
                                break;

                            case 234: if (Application.internetReachability == NetworkReachability.NotReachable)
                                {
                                    Win.NoConnect();
                                }
                                else
                                {
                                    if (Win.firstpress)
                                    {
                                        PlayHavenControl.CallPlace(4);
                                        Win.firstpress = false;
                                        OFF = true;
                                        SetGray();
                                    }
                                }
                                break;

                            // Rewrites this button in place: with ID 0 and IDtoOPEN 5, later
                            // releases open menu 5 instead of repeating this case.
                            case 501:
                                
                                ID = 0;
                                IDtoOPEN = 5;
                                // Takes the MenuManager from this object's root, not from the Menu
                                // object found in Start.
                                MenuManager MM = this.gameObject.transform.root.gameObject.GetComponent<MenuManager>();

                                MenuManager.NLevel = 1;
                                MenuManager.EarthMoon = 1;

                                MenuManager.Level = 6;
                                MM.Sl1.PrepareTexturePreview();
                                MM._currentFadeFlash = FadeFlash.IN;

                                break;


                            case 201: StoreManager.StoreBuy(coins.dm_unlockLocations, 0); break;

                            case 10: Vibration.OnOffVibra(true); break;

                            case 11: Vibration.OnOffVibra(false); break;

                            case 202: TestGUI.TestButtonPressed();  break;







                        }

                    }
                }
            }
        }


    }
    
    /// <summary>
    /// Saves, then pushes money and the remaining super bombs (bought minus used) into Digits and
    /// shows them. With ShowStore it also fades the store out and puts buttons 7 and 8 back where
    /// Fade's finished hide places them.
    /// </summary>
    public static void ButtonShopHide(bool ShowStore)
    {
        MenuManager.SaveVar();

        Digits.moneyint = MenuManager.Money;
        BombManager.TotalSuperBombs = MenuManager.Superbomb - GameManager.usedsuperbomb;
        Digits.leftint = BombManager.TotalSuperBombs;


        Digits.Show();
        if (ShowStore)
        {
            Prefabs._Buttons[5].GetComponent<Fade>().Hide();
            Prefabs._Buttons[6].GetComponent<Button>().ButtonID = 0;
            Prefabs._Buttons[7].transform.position = new Vector3(0, 0, 0);
            Prefabs._Buttons[8].transform.position = new Vector3(-1.638109F, 3.509604F, 0.5073027F);
        }
    }


    /// <summary>
    /// Removes the block on the current world's planet (Prefabs._Buttons[EarthMoon - 1]), marks
    /// every city active, then refreshes that planet's cities.
    /// </summary>
    public static void UnlockAllLocations()
    {
        Debug.Log(7777);
        Pl = Prefabs._Buttons[MenuManager.EarthMoon - 1].GetComponent<Planet>();
        Pl.DelBlock();
        UnlockIN();
        Pl.SetCity(MenuManager.EarthMoon);


    }

    /// <summary>
    /// Records that a purchase happened and saves the whole city list.
    /// </summary>
    public static void UnlockIN()
    {
        MenuManager.wasAnyInAppPurch = true;
        for (int i = 0; i < MenuManager.citiesActive.Length; i++)
        {
            MenuManager.citiesActive[i] = true;
        }
        MenuManager.SavePrefsCity();
    }

}
