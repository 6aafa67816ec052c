/*
 * Parses a level text file into static arrays indexed by material number. It then reads the
 * level's condition values, dynamite count, scale and height from the section that starts at
 * conditionDescription. LoadLevelFile reads from disk in the editor and through LoadAndroid
 * elsewhere, and the results stay in static fields for other code to read.
 */
using UnityEngine;
using System.IO;
using System.Globalization;


public class ReadData : MonoBehaviour
{
	public static ReadData _this;
	public static int CountBox=0;
	
	
	public static int NumberOfField = 6;
	
	
	
	/// <summary>
	/// These arrays are indexed by the number after Material, so that number must lie in 0–99.
	/// Slots are not cleared between loads, so a level with fewer boxes keeps older entries.
	/// </summary>
	public static string[] _material=new string[100];
	public static int[] ID = new int[100];
	public static float[] _height =new float[100];
	public static float[] _width =new float[100];
	public static float[] _angle =new float[100];
	public static float[] startX =new float[100];
	public static float[] startY =new float[100];
	public static int dynamitesCount;
	public static float _scaleLevel;
	
	public static float _LevelHeigth;
	public bool NewLevelFolder;
	public static float heightP;
     public static float right;
	public static float checkRight;
	 public static float left;
	public static float checkLeft;
	
	void Awake()
	{
		_this = this;
	}
	
	/// <summary>
	/// Reads a file from the packaged assets through a jar URL, blocks until the download finishes
	/// and returns its text.
	/// </summary>
	public static string LoadAndroid(string folder,string fileName)
    {
        string path = "jar:file://" + Application.dataPath + "!/assets/"+folder+"/"+fileName;
        WWW www = new WWW(path);
        while (!www.isDone) {}
        return www.text;
    }
	
	public static void LoadLevelFile(string folder,string fileName)
	{
		int Number=0;
		CountBox=0;
		// An empty name returns at once, leaving the values from the previous load in place.
		if ((fileName != null) && (fileName.Length <= 0))
			return;
		
		string s;
		if (Application.isEditor)
									{
		StreamReader sr = new StreamReader("Assets/StreamingAssets/"+folder+"/"+fileName);
		s=sr.ReadToEnd();
		sr.Close();
			
		}
		else
		{
		s=LoadAndroid(folder,fileName);
		}
		string[] strs = s.Split('\n');            
        for (int i = 0; i < strs.Length / (NumberOfField*2); i++)
		{
			if (strs[i * (NumberOfField*2) + (0)].IndexOf("Material") >= 0)
				{
				CountBox++;
				// Substring(8) drops the eight letters of Material, so Material7 gives 7.
				Number =int.Parse(strs[i * (NumberOfField*2) + (0)].Substring(8));
				
				ID[Number] = Number;
				_material[Number] = strs[i * (NumberOfField*2) + (1)].Replace("\r", string.Empty);
				_angle[Number] = float.Parse(strs[i * (NumberOfField*2) + (3)], CultureInfo.InvariantCulture);
				_height[Number] = float.Parse(strs[i * (NumberOfField*2) + (5)], CultureInfo.InvariantCulture);
				_width[Number] =float.Parse(strs[i * (NumberOfField*2) + (7)], CultureInfo.InvariantCulture);
				startX[Number] =float.Parse(strs[i * (NumberOfField*2) + (9)], CultureInfo.InvariantCulture);
				startY[Number] =float.Parse(strs[i * (NumberOfField*2) + (11)], CultureInfo.InvariantCulture);
				
			}
		}
		
		// Throws if conditionDescription is missing, because IndexOf then returns -1.
		string str2=s.Substring(s.IndexOf("conditionDescription"));
		

		string[] strs2 = str2.Split('\n');  
		for (int n = 0; n < strs2.Length; n++)
		{
			if (strs2[n].IndexOf("conditionDescription") >= 0)
			{
				string parsStr = strs2[n + 1];
				char[] delimiterChars = { '=', ',', '\n' };
				// A line such as a=1,b=2,c=3,d=4,e=5 splits to a,1,b,2 and so on, so the values
				// sit at odd indices 1 to 9.
				string[] words = parsStr.Split(delimiterChars);
                
				heightP=float.Parse(words[1], CultureInfo.InvariantCulture);
				right=float.Parse(words[3], CultureInfo.InvariantCulture);
				checkRight=float.Parse(words[5], CultureInfo.InvariantCulture);
				left=float.Parse(words[7], CultureInfo.InvariantCulture);
				checkLeft=float.Parse(words[9], CultureInfo.InvariantCulture);
				
			}
			if (strs2[n].IndexOf("dynamitesCount") >= 0)
			{
			
			dynamitesCount=System.Convert.ToInt16(strs2[n + 1]);
			}
			
			if (strs2[n].IndexOf("scale") >= 0)
			{
			
			_scaleLevel=float.Parse(strs2[n + 1], CultureInfo.InvariantCulture);
			}
			if (strs2[n].IndexOf("LevelHeigth") >= 0)
			{
			
			_LevelHeigth=float.Parse(strs2[n + 1], CultureInfo.InvariantCulture);
			
			}
			
			
		}
		
	
	}
}
