/*
 * Scales a background quad to fill the camera view. FitToScreen projects the top-right screen
 * corner onto the plane 5 units in front of the camera. The offset from the camera centre is minus
 * half the visible width and height, hence the negative factors that double it. Some names get
 * extra margin.
 */
using UnityEngine;

public class FonScale : MonoBehaviour
{
    public static FonScale _this;

    public void Awake()
    {
        // Stored before FitToScreen runs, because its special case uses _this.
        _this = this;
        FitToScreen(gameObject,FadePlateSpecial);
    }







    public static void FitToScreen(GameObject _GO, bool _FadePlateSpecial)
    {
        Camera MC = Camera.main;
        // Falls back to Prefabs.MainCamera when no camera is tagged main.
        if (!Camera.main)
        {
            MC = Prefabs.MainCamera;
        }
        Vector2 v2 = MC.ScreenToWorldPoint(new Vector3(MC.pixelWidth, MC.pixelHeight, 5));

        Vector2 v22 = new Vector2(MC.transform.position.x - v2.x, MC.transform.position.y - v2.y);
        if (_FadePlateSpecial)
        {
            // The special plate scales the last-awakened FonScale, not _GO, to twice _GO's height
            // along x, regardless of the screen.
            _this.transform.localScale = (new Vector3(2 * _GO.transform.localScale.y, _GO.transform.localScale.y, 1));
        }
        else
        {

            if (_GO.name == "BackGround")
            {
                _GO.transform.localScale = new Vector3(v22.x * -2, v22.y * -2, 0.1f);
            }
            else
            {

                // Objects other than BackGround get 10% extra height; FONS is then overridden with
                // 26% extra width and 25% extra height.
                _GO.transform.localScale = new Vector3(v22.x * -2, v22.y * -2.2f, 0.1f);
            }
            
            if (_GO.name == "FONS")
            {
                _GO.transform.localScale = new Vector3(v22.x * -2.52f, v22.y * -2.5f, 0.1f);
            }
        }
    }



    public bool LevelScene;
    public bool FadePlateSpecial;

}
