/*
 * Slides the exit panel in from the left and back out. Static flags let Show, Hide and Del be
 * called from anywhere while the instance's Update animates the panel. Show and Hide disable all
 * Buttonclick buttons, and the end of a hide re-enables them. state is 1 once fully shown and 0
 * once hidden; Buttonclick reads it to toggle the panel.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{

    static float floatx = -50;
    static float shownX = 1.6F;
    static bool _show = false;
    static bool _hide = false;
    public static int state = 0;

    public static void Show()
    {
        _show = true;
        Buttonclick.enable = false;
        // Starting at -1 is already within 10 of the target, so the show uses only the easing
        // step.
        floatx = -1;
        PlayHavenControl.CallPlace(2);
    }

    public static void Del()
    {
        // From -50 the first hide step gives -200, so the hide finishes at once, and buttons are
        // never disabled.
        floatx = -50;
        _hide = true;
    }

    public static void Hide()
    {
        _hide = true;
        Buttonclick.enable = false;
        // From -41 the hide step gives -164, beyond 50, so it ends on the first frame.
        floatx = -41;
        
    }

    void Update()
    {
        if (_show)
        {
            if (Mathf.Abs(floatx) > 10)
            {
                // Far values, beyond 10 from zero, move 15 per frame before easing begins.
                floatx += 15;

            }
            else
            {
                // Each frame closes two thirds of the gap: -1, 0.733, 1.311, 1.504, and so on,
                // until it is within 0.1 and snaps to 1.6.
                floatx += Mathf.Abs((floatx - shownX) / 1.5F);
            }



            if (Mathf.Abs(floatx - shownX) < 0.1F)
            {

                floatx = shownX;
                _show = false;
                state = 1;
            }

        }

        if (_hide)
        {

            floatx -= Mathf.Abs(floatx) * 3;
            if (Mathf.Abs(floatx) > 50)
            {
                state = 0;
                floatx = -50;
                // The hidden position uses y 0, since the shared positioning below is skipped once
                // both flags are false.
                gameObject.transform.position = new Vector3(floatx, 0, -2);
                Buttonclick.enable = true;
                _hide = false;

            }
        }

        if (_hide || _show)
        {

            gameObject.transform.position = new Vector3(floatx, -1.6F, -2);
        }
    }
}
