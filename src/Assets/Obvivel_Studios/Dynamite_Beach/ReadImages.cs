/*
 * Parses sprite frame lists, made of a name line followed by a rect line, into a 100 by 10 table
 * addressed by entry and file number. It then looks up a frame's pixel rect by name.
 */
using UnityEngine;

public class ReadImages : MonoBehaviour
{ 
	
	static string[] names =new string[100];
	
	
	private static Vector2 _position;
	private static Vector2 _size;
	static frame[,] FrameList =new frame[100,10];
	
	
	
	public static string LoadAndroid(string  fileName)
    {
        string path = "jar:file://" + Application.dataPath + "!/assets/"+fileName;
        WWW www = new WWW(path);
        while (!www.isDone) {}
        return www.text;
    }
	
	public static void PrepareXML(TextAsset AText,int Number)
	{
		string xmlStr=AText.text;
		
		string[] strs = xmlStr.Split('\n');      
        // Each file fits at most 100 entries, which is 200 lines, and file numbers 0–9.
        for (int i = 0; i < (strs.Length/2); i++)
		{
			names[i]=strs[i*2];
			char[] delimiterChars = { '{', ',', '}', '\n' };
			// A rect line such as {{12,34},{56,78}} splits to empty, empty, 12, 34, empty, empty,
			// 56, 78, so indices 2 and 3 are the position and 6 and 7 the size.
			string[] words = strs[i*2+1].Split(delimiterChars);
			FrameList[i,Number]=new frame();
			
			FrameList[i,Number].Name=names[i].Replace("\r", string.Empty);
			FrameList[i,Number]._position.x= float.Parse(words[2]);
			FrameList[i,Number]._position.y= float.Parse(words[3]);
			FrameList[i,Number]._size.x= float.Parse(words[6]);
			FrameList[i,Number]._size.y= float.Parse(words[7]);
			
		}
		
	}
	
	public static Rect LoadFrame(string Name,int Number)
	{
		
		// Scans one file's column in order. If nothing matches, it logs and falls back to entry
		// 1's rect.
		for(int i=0;i<100;i++)
		{
			if ((FrameList[i,Number]!=null)&&(FrameList[i,Number].Name==Name))
			{
				
				return new Rect(FrameList[i,Number]._position.x,FrameList[i,Number]._position.y,FrameList[i,Number]._size.x,FrameList[i,Number]._size.y);	
				
			}
			
		
		}
		Debug.Log("TEXTURE ERROR "+Name+" xml "+Number);
		return new Rect(FrameList[1,Number]._position.x,FrameList[1,Number]._position.y,FrameList[1,Number]._size.x,FrameList[1,Number]._size.y);
		
		
	}
	
	
	}
