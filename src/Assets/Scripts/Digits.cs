/*
 * Draws the in-game counters (super bombs, standard bombs, money, timer) as text meshes, and each
 * instance draws only the counter whose key matches its IDs string. Show raises a shared flag, and
 * every instance's Update then redraws for a few frames before the flag drops. Callers therefore
 * change the static values first and then call Show.
 */
using UnityEngine;
using System.Collections.Generic;

// Class creates digit but user can put his own number counting
public class Digits : MeshMaker
{
    public static Digits _this;
    
    public string IDs;

    /// <summary>
    /// Static and shared by all instances: each ShowDigit call from any instance advances the same
    /// counter, and Update lowers the flag once it exceeds 3.
    /// </summary>
    static bool _show;
    
    static int framesShown = 0;
  
    public static int leftint;
    public static int rightint;
    public static int moneyint;
    public static int timerint;
    static Dictionary<string, int> ab;

    void Start()
    {
        _this = this;
    }
    public static void Show()
    {
        _show = true;
        framesShown = 0;
    }
    void ShowDigit()
    {
        framesShown++;
        WriteNumber("_left", BombManager.TotalSuperBombs);
        WriteNumber("_right", rightint);
        WriteNumber("_money", MenuManager.Money);
        WriteNumber("_timerint", timerint);
    }

    public void Update()
    {
        if (_show)
        {
            ShowDigit();
        }
        if (framesShown > 3)
        {
            _show = false;
        }
    }

    /// <summary>
    /// Clamps to 99999, or to 999 for "_left", then builds the mesh only if ids is this instance's
    /// key. Money gets a trailing $ and left alignment, and "_left" is right-aligned.
    /// </summary>
    public void WriteNumber(string ids, int number)
    {
        if (number > 99999)
        {
           number = 99999; 
        }

        if (ids == "_left")
            if (number > 999)
            {
                number = 999;
            }

        string str = number.ToString();

        if (IDs == ids)
        {
            switch (IDs)
            {
                case "_left":
                    MeshCreator.SetMesh(str, gameObject, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
                    break;
                case "_money":
                    MeshCreator.SetMesh(str + '$', gameObject, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.left);
                    break;
                default:
                    MeshCreator.SetMesh(str, gameObject, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false);
                    break;
            }
        }
    }
}
