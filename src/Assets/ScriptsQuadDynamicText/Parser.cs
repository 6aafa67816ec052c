/*
 * Runs once at Start and turns a plist into C# source text. It collects each key's text, then the
 * first string or float value before the next key. Each "frame" entry is split into numbers.
 * Vector2 positions and widths are written to a text file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class Parser : MonoBehaviour {

	void Start () {
		string plist; 
		string[] openTags = new string[]{"<key>","<string>","<float>"};
		string[] closeTags = new string[]{"</key>","</string>","</float>"};
		StreamReader sr = new StreamReader("Assets/StreamingAssets/ImgXML/F8.plist");
		plist = sr.ReadToEnd();	
		sr.Close();
		List<string> SplitLine = new List<string>();
		List<string> Values = new List<string>();
		int i = 0;
		int w = 0;
		string item;
		while(i > -1 ){
		i = plist.IndexOf(openTags[0]);
		w = plist.IndexOf(closeTags[0]);
		if(i == -1) break;
		item = plist.Substring(i + openTags[0].Length, w - (i + openTags[0].Length));
		plist = plist.Remove(0, w + closeTags[0].Length);
		SplitLine.Add(item);
		w = plist.IndexOf(openTags[0]);
		if(w == -1) w = plist.IndexOf("/plist");
		item = plist.Substring(0, w - 1);
		int Sum = 0;
		int MaxW = 0;
		// IndexOf gives -1 for a missing tag: string at 5 and no float gives Sum 4, so the value
		// is read. MaxW keeps the last tag found.
		for(int j = 1; j < openTags.Length; j++){Sum = Sum + item.IndexOf(openTags[j]);
		if(item.IndexOf(openTags[j]) >= 0) MaxW = j;
		}
		if(Sum > 0){
		i = item.IndexOf(openTags[MaxW]);
		w = item.IndexOf(closeTags[MaxW]);		
		item = item.Substring(i + openTags[MaxW].Length, w - (i + openTags[MaxW].Length));
		SplitLine.Add(item);
			}
		}
		string positions = string.Empty;
		string widths = string.Empty;
		for(int j = 1; j < SplitLine.Count; j++){
			if(SplitLine[j].IndexOf("frame") > -1){
			 // For {{2,4},{30,20}}, parts[2] and [3] are 2 and 4, and parts[6] is 30.
			 string[] parts = SplitLine[j+1].Split(new char[] { ',', '{', '}', '.' });
				Debug.Log(parts[2]);
				Debug.Log(parts[3]);
				Debug.Log(parts[6]);
				Debug.Log(parts[7]); 
				positions = positions + "new Vector2 (" + parts[2] + ',' + parts[3] + "),";
				widths = widths + parts[6] + ',';
			}
			
		}
		
		StreamWriter sw = new StreamWriter("Assets/Menuatlas.txt");
		sw.WriteLine(positions);
		sw.WriteLine("-------------");
		sw.WriteLine(widths);
		sw.Close();
		
	}
}
