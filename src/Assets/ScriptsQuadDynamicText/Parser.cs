using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class Parser : MonoBehaviour {

	void Start () {
		string abs; 
		string[] Templates = new string[]{"<key>","<string>","<float>"};
		string[] Templates1 = new string[]{"</key>","</string>","</float>"};
		StreamReader sr = new StreamReader("Assets/StreamingAssets/ImgXML/F8.plist");
		abs = sr.ReadToEnd();	
		sr.Close();
		List<string> SplitLine = new List<string>();
		List<string> Values = new List<string>();
		int i = 0;
		int w = 0;
		string abs1;
		while(i > -1 ){
		i = abs.IndexOf(Templates[0]);
		w = abs.IndexOf(Templates1[0]);
		if(i == -1) break;
		abs1 = abs.Substring(i + Templates[0].Length, w - (i + Templates[0].Length));
		abs = abs.Remove(0, w + Templates1[0].Length);
		SplitLine.Add(abs1);
		w = abs.IndexOf(Templates[0]);
		if(w == -1) w = abs.IndexOf("/plist");
		abs1 = abs.Substring(0, w - 1);
		int Sum = 0;
		int MaxW = 0;
		for(int j = 1; j < Templates.Length; j++){Sum = Sum + abs1.IndexOf(Templates[j]);
		if(abs1.IndexOf(Templates[j]) >= 0) MaxW = j;
		}
		if(Sum > 0){
		i = abs1.IndexOf(Templates[MaxW]);
		w = abs1.IndexOf(Templates1[MaxW]);		
		abs1 = abs1.Substring(i + Templates[MaxW].Length, w - (i + Templates[MaxW].Length));
		SplitLine.Add(abs1);
			}
		}
		string abs2 = string.Empty;
		string abs3 = string.Empty;
		for(int j = 1; j < SplitLine.Count; j++){
			if(SplitLine[j].IndexOf("frame") > -1){
			 string[] As = SplitLine[j+1].Split(new char[] { ',', '{', '}', '.' });
				Debug.Log(As[2]);
				Debug.Log(As[3]);
				Debug.Log(As[6]);
				Debug.Log(As[7]); 
				abs2 = abs2 + "new Vector2 (" + As[2] + ',' + As[3] + "),";
				abs3 = abs3 + As[6] + ',';
			}
			
		}
		
		StreamWriter sw = new StreamWriter("Assets/Menuatlas.txt");
		sw.WriteLine(abs2);
		sw.WriteLine("-------------");
		sw.WriteLine(abs3);
		sw.Close();
		
	}
}
