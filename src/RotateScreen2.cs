/*
 * Keeps the screen in landscape, matching whichever landscape side the device reports, checked at
 * start and again every frame.
 */
using UnityEngine;

public class RotateScreen2 : MonoBehaviour
{
    void Awake()
    {
        iPhoneKeyboard.hideInput = true;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Keeps this object, and so its per-frame check, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        // Device and screen orientations are compared by their enum numbers.
        int or = (int)Screen.orientation;
        int dor = (int)Input.deviceOrientation;
        if(or != dor)
        {
            // Use Landscape 'Auto Rotate' orientations
            if(dor == (int)ScreenOrientation.LandscapeLeft || dor == (int)ScreenOrientation.LandscapeRight)
                Screen.orientation = (ScreenOrientation)dor;
            else
                Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }

    void Update()
    {
        // Use Landscape 'Auto Rotate' orientations
        int or = (int)Screen.orientation;
        int dor = (int)Input.deviceOrientation;
        // Unlike Awake, there is no fallback here, so portrait or face-up readings leave the
        // orientation unchanged.
        if(or != dor)
        {
            // Use Landscape 'Auto Rotate' orientations
            if(dor == (int)ScreenOrientation.LandscapeLeft || dor == (int)ScreenOrientation.LandscapeRight)
                Screen.orientation = (ScreenOrientation)dor;
        }
    }
}
