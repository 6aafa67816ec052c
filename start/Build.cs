using System.IO;
using UnityEngine;

// The pieces that the game's two scenes are built of, with blank placeholder art.
public static class Build
{
	public static Material Atlas;
	public static TextAsset[] Plists;
	public static Texture2D[] TextCities;

	// what both scenes share: the atlas of sprites and fonts (as large as the largest coordinate it is
	// cut at), its frame lists, and the locations' pictures
	public static void Shared()
	{
		Atlas = new Material(Shader.Find("Unlit/Transparent Colored"));
		Atlas.mainTexture = new Texture2D(2048, 2048);
		// Only slot 3 is read from a file. The path is relative to src, which Game.Start makes the
		// current folder before this runs.
		Plists = new TextAsset[] { null, null, null, new TextAsset(File.ReadAllText("Assets/StreamingAssets/ImgXML/atlas3.txt")) };
		// Twenty blank 1024×512 pictures, one per location index.
		TextCities = new Texture2D[20];
		for (int i = 0; i < 20; i++) TextCities[i] = new Texture2D(1024, 512);
	}

	/// <summary>
	/// Position and scale are local to the parent when one is given. z scale is always 1.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, float x, float y, float z, float sx, float sy)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(sx, sy, 1);
		return go;
	}

	// a plane that fades with its material
	public static GameObject Plane(string name, GameObject parent, float x, float y, float z, float sx, float sy)
	{
		GameObject go = Obj(name, parent, x, y, z, sx, sy);
		go.AddComponent<MeshFilter>();
		go.AddComponent<Renderer>().material = new Material(Shader.Find("Unlit/UnlitAlphaWithFade"));
		return go;
	}

	// a mesh of the atlas that MeshCreator draws: at its Awake, or by the scripts when nostart
	public static GameObject Sprite(string name, GameObject parent, float x, float y, float z, float sx, float sy, string sprite, MeshCreator.Types type, bool nostart)
	{
		GameObject go = Obj(name, parent, x, y, z, sx, sy);
		go.AddComponent<MeshFilter>();
		go.AddComponent<Renderer>().material = Atlas;
		MeshCreator mc = go.AddComponent<MeshCreator>();
		mc.mat = Atlas;
		mc.NameObj = sprite;
		mc.TypeMesh = type;
		mc.Nostart = nostart;
		return go;
	}

	// placed at a corner of the screen by its Allign
	public static GameObject AlignTo(GameObject go, string align)
	{
		Allign a = go.AddComponent<Allign>();
		a.Align = align;
		a.form = go;
		return go;
	}

	// a glow that pulses (Heart) between 0.8 and 1 of its size
	public static Heart Pulse(GameObject go)
	{
		Heart heart = go.AddComponent<Heart>();
		heart.ampl = 0.8f;
		heart.speed = 1f;
		return heart;
	}

	public static Buttonclick Click(string name, GameObject parent, float x, float y, float z, int id, int open)
	{
		// A 2×1 plane, so at unit parent scale ButtonClass sees a rectangle 2 wide and 1 high
		// round its position.
		Buttonclick b = Plane(name, parent, x, y, z, 2f, 1f).AddComponent<Buttonclick>();
		b.ID = id;
		b.IDtoOPEN = open;
		b.Inside = new GameObject[0];
		return b;
	}

	public static AudioClip Silence(string name, float seconds)
	{
		// One channel at 44100 Hz: 1.5 s gives 66150 samples, and a part sample is dropped.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	// the Message prefabs: [0] help, [1] daily bonus, [2] sale, [3] game over, [4] the back plane
	public static GameObject[] Banners()
	{
		GameObject[] banners = new GameObject[5];
		// Banners 0 to 3 are built alike. Slot 4 is filled below with the back plane alone.
		for (int i = 0; i < 4; i++)
		{
			banners[i] = Host.Prefab("Banner" + i);
			Message m = banners[i].AddComponent<Message>();
			Sprite("FrameMesh", banners[i], 0, 0, 0.1f, 8f, 5f, "Ramka", MeshCreator.Types.ramka, false);
			m.childrens[0] = Sprite("TextMesh", banners[i], 0, 1f, 0, 1.2f, 0.6f, "0", MeshCreator.Types.textlarge, true);
			m.childrens[1] = Sprite("NextMesh", banners[i], 0, 0, 0, 1.2f, 0.6f, "0", MeshCreator.Types.textlarge, true);
			// Every banner gets Close with id 63.
			Click("Close", banners[i], 0, -1.5f, -0.1f, 63, 0);
		}
		// Only the sale banner, [2], gets NoSale (id 15) and the packs.
		Click("NoSale", banners[2], -3f, -1.5f, -0.1f, 15, 0);
		// Buy1 to Buy3 sit at x -2, 0 and 2 with ids 22, 23 and 24.
		for (int pack = 1; pack <= 3; pack++) Click("Buy" + pack, banners[2], pack * 2f - 4f, -0.5f, -0.1f, 21 + pack, 0);
		banners[4] = Host.Prefab("BackPlane");
		banners[4].AddComponent<MeshFilter>();
		banners[4].AddComponent<Renderer>();
		return banners;
	}
}
