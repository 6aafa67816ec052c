/*
 * Fades the store overlay (Prefabs._Buttons[5]) in and out, using static flags and a shared timer,
 * so a request is ignored while the opposite fade runs. During a show, buttons are disabled and
 * the timer climbs by FadeSpeed each frame to 1; MenuManager.Fade applies it as opacity, and a
 * hide runs it back down. Finishing either fade re-enables Buttonclick and moves
 * Prefabs._Buttons[7] and [8] off-screen or back. The hide also clears OFF on the first three
 * buttons, hides the children, and restores zoom and the magnifying glass.
 */
using UnityEngine;

public class Fade : MonoBehaviour
{

    public static bool _Show;
    public static bool _Hide;
    static float MyTimer;
    public static int state = 0;
    /// <summary>
    /// Set to 2 in Start, so a show goes 0.01 then 2.01 and finishes, and a hide goes 0.999 then
    /// -1.001 and finishes.
    /// </summary>
    public static float FadeSpeed;
    public static float MaxFadeSpeed = 6;


    public void Show()
    {
        if (!_Hide)
        {
            if (!_Show)
            {
                // A timer of 0 tells Update to run the first-frame setup.
                MyTimer = 0;
                Prefabs._Buttons[5].SetActiveRecursively(true);
                MenuManager.Fade(Prefabs._Buttons[5], 0);
            }

            _Show = true;
            MagnifyingGlass.Allow(false);
            BannerControl.BannerUpHide(false);
        }

    }

    public void Hide()
    {
        // Hide is ignored while a show is in progress.
        if (!_Show)
        {
            if (!_Hide)
            {
                MyTimer = 0;

            }

            _Hide = true;
            Buttonclick.enable = false;
            BannerControl.BannerUpShow(true);
        }
    }


    void Start()
    {
        FadeSpeed = 2;
        if (FadeSpeed == 0) FadeSpeed = 0.5F;

    }


    void Update()
    {

        if (_Show)
        {
            ScreenEngine.workingOnBackStage = true;
            // First frame: disable buttons, refresh the StoreList digits and start fully
            // transparent.
            if (MyTimer == 0)
            {
                Buttonclick.enable = false;
                MyTimer = 0.01f;
                Prefabs._Buttons[12].GetComponent<StoreList>().UpdateDigits();
                MenuManager.Fade(Prefabs._Buttons[5], 0);
            }
            else { MyTimer += FadeSpeed; }
            if (MyTimer > 1)
            {
                MyTimer = 1;
                MenuManager.Fade(this.gameObject, MyTimer);
                MyTimer = 0;
                state = 1;
                _Show = false;
                ScreenEngine.BlockZoom = true;
                ScreenEngine.workingOnBackStage = true;

                Buttonclick.enable = true;
                Prefabs._Buttons[7].transform.position = new Vector3(0, 100, 0);
                Prefabs._Buttons[8].transform.position = new Vector3(0, 100, 0);
            }
        }

        if (_Hide)
        {
            if (MyTimer == 0)
            {
                // The hide starts just under fully opaque.
                MyTimer = 0.999f;
            }
            else { MyTimer -= FadeSpeed; }
            if (MyTimer < 0.1)
            {

                MyTimer = 0;
                MenuManager.Fade(this.gameObject, MyTimer);
                _Hide = false;
                state = 0;

                Buttonclick.enable = true;
                Prefabs._Buttons[7].transform.position = new Vector3(0, 0, 0);
                Prefabs._Buttons[8].transform.position = new Vector3(-1.638109F, 3.509604F, 0.5073027F);
                Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = false;
                Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = false;
                Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = false;

                // Deactivates the object and its children, then reactivates the object alone, so
                // only the children stay hidden.
                gameObject.SetActiveRecursively(false);
                gameObject.active = true;
                ScreenEngine.BlockZoom = false;
                MagnifyingGlass.Allow(true);


            }
        }
        // Applies the current opacity on each running frame; the finishing steps set the timer to
        // 0 after applying their final value.
        if (MyTimer > 0)
        {
            MenuManager.Fade(this.gameObject, MyTimer);
        }
    }
}
