/*
 * Loads the level file for the current world, location and level through ReadData and builds its
 * beams. Beam x values are mirrored and shifted by their scaled mean, and every y is lowered by
 * DeltaY so the lowest edge lands at a fixed height. The target bar is then placed at
 * heightP/2.05.
 */
using UnityEngine;

public class Level : MonoBehaviour {
    
    public static int TotalBeams;

    public Beam[] Beams;
    public static float scale;
    public static float CenterBeamsX = 0.0f;
    public static GameObject BackGroundLink;


    /// <summary>
    /// Finds the lowest beam edge in file units. Each angle is reduced to its distance from the
    /// nearest multiple of π, and within 0.1π a beam uses half its height, otherwise half its
    /// width. For example, startY 4, height 2 and angle 0 give 3.
    /// </summary>
    public static float DeltaY()
    {
        float lowest = 1000;
        for (int i = 0; i < TotalBeams; i++)
        {
            float AngleNow = Mathf.Abs(ReadData._angle[i] - Mathf.RoundToInt(ReadData._angle[i] / Mathf.PI) * Mathf.PI);
            if ((AngleNow > Mathf.PI * 0.9f && AngleNow < Mathf.PI * 1.1f) || AngleNow < Mathf.PI *0.1f)
            {
                //vertikalt
                if (lowest > ReadData.startY[i] - ReadData._height[i] / 2f)
                {
                    lowest = ReadData.startY[i] - ReadData._height[i] / 2f;
                }
            }
            else
            {
                //gorizontalt
                if (lowest > ReadData.startY[i] - ReadData._width[i] / 2f)
                {
                    lowest = ReadData.startY[i] - ReadData._width[i] / 2f;
                }
            }
        }

        return scale*lowest-1.3364944f;
    }

    
	public static void Loading(int EarMoon,int _currentLocation,int _currentLevel)
	{
        // The background texture index is (EarMoon-1)*10+location and is applied only when
        // positive.
        if ((EarMoon-1) * 10 + _currentLocation > 0)
        {
            BackGroundLink = GameObject.Find("BackGround");
            BackGroundLink.renderer.material.mainTexture = Prefabs._TextCities[(EarMoon-1) * 10 + _currentLocation];
        }

     	if(EarMoon==1)
		{
			string Levelnum = "system"+Prefabs.OrderLevel[_currentLocation]+"."+_currentLevel+".txt";
			
			ReadData.LoadLevelFile("EarthLevels",Levelnum);
		}else
		if(EarMoon==2)
		{
			string Levelnum = "systemMoon"+(Prefabs.OrderLevel[_currentLocation+10]-10)+"."+_currentLevel+".txt";
			ReadData.LoadLevelFile("MoonLevels",Levelnum);
		}
		
        TotalBeams = ReadData.CountBox;
        // The file's scale divided by 21 converts file units to world units.
        scale = (ReadData._scaleLevel/21);

        // CenterBeamsX is not reset here; Restart zeroes it before calling Loading, so it ends up
        // as the mean scaled x.
        for (int i = 0; i < TotalBeams; i++)
        {
            CenterBeamsX+=scale * ReadData.startX[i];
        }
        float curY = DeltaY();
        CenterBeamsX /= TotalBeams;
        for (int i = 0; i < TotalBeams; i++)
        {
            CreateBeam(MenuManager.EarthMoon,ReadData.ID[i],
                       ReadData._material[i],
                       ReadData._angle[i]*-1f,
                       scale* ReadData._width[i], 
                       scale* ReadData._height[i],
                       scale*(ReadData.startX[i]*-1)+11.37722f + CenterBeamsX, 
                       scale * ReadData.startY[i] - curY,
                       new Vector3(0, 0, 0),-1);
        }
        Prefabs._Levelbars[0].transform.position=new Vector3(Prefabs._Levelbars[0].transform.position.x, ReadData.heightP / 2.05f, 0.05f);
    }
    /// <summary>
    /// Instantiates the beam prefab, lets BeamProperty configure it, and wakes its rigidbody if it
    /// has one.
    /// </summary>
    public static void CreateBeam(int EarthMoon,int ID, string _material, float _angle, float _width, float _height, float startX, float startY, Vector3 BombPos,int BombIDoverNew)
    {
        Beam beam = (Beam)Instantiate(Prefabs._Beam);
        beam.BeamProperty(EarthMoon,ID, _material, _angle, _width, _height, startX, startY, BombPos, BombIDoverNew);

        if (beam.rigidbody)
        {
            beam.rigidbody.WakeUp();
        }
    }

}
