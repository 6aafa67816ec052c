[global::System.Serializable]
public class RotateScreen2 : global::UnityEngine.MonoBehaviour
{
    public RotateScreen2() {}
    public virtual void Awake()
    {
        global::UnityEngine.iPhoneKeyboard.hideInput = true;
        global::UnityEngine.Screen.orientation = global::UnityEngine.ScreenOrientation.LandscapeLeft;
        global::UnityEngine.Object.DontDestroyOnLoad(((global::UnityEngine.Object)(this.gameObject)));
        int or = ((int)global::UnityEngine.Screen.orientation);
        int dor = ((int)global::UnityEngine.Input.deviceOrientation);
        if(or != dor)
        {
            // Use Landscape 'Auto Rotate' orientations
            if(dor == ((int)global::UnityEngine.ScreenOrientation.LandscapeLeft) || dor == ((int)global::UnityEngine.ScreenOrientation.LandscapeRight))
                global::UnityEngine.Screen.orientation = (global::UnityEngine.ScreenOrientation)dor;
            else
                global::UnityEngine.Screen.orientation = global::UnityEngine.ScreenOrientation.LandscapeLeft;
        }
    }

    public virtual void Update()
    {
        // Use Landscape 'Auto Rotate' orientations
        int or = ((int)global::UnityEngine.Screen.orientation);
        int dor = ((int)global::UnityEngine.Input.deviceOrientation);
        if(or != dor)
        {
            // Use Landscape 'Auto Rotate' orientations
            if(dor == ((int)global::UnityEngine.ScreenOrientation.LandscapeLeft) || dor == ((int)global::UnityEngine.ScreenOrientation.LandscapeRight))
                global::UnityEngine.Screen.orientation = (global::UnityEngine.ScreenOrientation)dor;
        }
    }
}
