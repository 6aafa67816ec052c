using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 17-20: meshes and text, the atlas tools, layout and effects, the Android readers.
// The atlas is 2048 x 2048: a UV is a pixel position / 2048, with y from the top (1 - y / 2048).
public class MeshTests
{
	/// <summary>
	/// This is the atlas's side length in pixels.
	/// </summary>
	const float A = 2048f;

	/// <summary>
	/// The tolerance is 0.0001.
	/// </summary>
	static void Near(float expected, float actual) { Assert.Equal(expected, actual, 0.0001f); }
	static void Near(float x, float y, Vector2 v) { Near(x, v.x); Near(y, v.y); }
	static Mesh MeshOf(GameObject go) { return go.GetComponent<MeshFilter>().mesh; }
	static Mesh MeshOf(string name) { return MeshOf(GameObject.Find(name)); }

	static void OpenFirstLevel()
	{
		Run.Tap("@Start");
		Run.Tap("@Play");
		Run.Events("wait 5");
	}

	// the device's culture writes 0,5 for a half (German)
	static void WithADecimalComma(System.Action act)
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The culture is restored in finally, so later tests never run with a decimal comma.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { act(); }
		finally { CultureInfo.CurrentCulture = culture; }
	}

	// an object that MeshCreator draws only when called, as the scripts' own (Nostart)
	static GameObject Quad(float sx, float sy)
	{
		GameObject go = new GameObject("QuadMesh");
		// The object stays inactive until Nostart is set, so MeshCreator does not draw on being
		// added.
		go.active = false;
		go.transform.localScale = new Vector3(sx, sy, 1);
		go.AddComponent<MeshFilter>();
		go.AddComponent<Renderer>();
		go.AddComponent<MeshCreator>().Nostart = true;
		go.active = true;
		return go;
	}

	// the counters of a level: "_money" "50$" left, "_left" (super bombs) "2" right, "_right" "2" centred;
	// a glyph is FontWidth / 119 wide at a scale of equal sides, "$" is FontWidth / 62
	[Fact]
	public void TheLevelsCountersAreWrittenInTheLargeFontWithTheirAlignments()
	{
		Run.New();
		OpenFirstLevel();
		Assert.Equal(0, Host.Errors);
		Vector3[] money = MeshOf("_money").vertices;
		// "50$" is three glyphs of four vertices each, 12 in all.
		Assert.Equal(12, money.Length);
		Near(0, money[0].x);
		// "5" is 63 pixels wide and "0" is 77, so the "$" starts at 140 / 119.
		Near(63 / 119f, money[1].x);
		Near(140 / 119f, money[5].x);
		Near(140 / 119f + 55 / 62f, money[9].x);
		Near(0.5f, money[11].y);
		Vector2[] uv = MeshOf("_money").uv;
		// "$" is cut from the 55 x 62 rect at 872, 132.
		Near(872 / A, 1 - (132 + 62) / A, uv[8]);
		Near((872 + 55) / A, 1 - 132 / A, uv[11]);
		Vector3[] super = MeshOf("_left").vertices, standard = MeshOf("_right").vertices;
		// Right-aligned "2" (66 pixels) runs from -66 to 0, and centred it runs from -33 to 33.
		Near(-66 / 119f, super[0].x);
		Near(0, super[1].x);
		Near(-33 / 119f, standard[0].x);
		Near(33 / 119f, standard[1].x);
	}

	// "a b": a glyph's width over the size's height (119, 64, 38), 2 pixels less after each glyph in the
	// two smaller sizes, a space 0.4; all times scale y / scale x
	[Theory]
	[InlineData(MeshCreator.Types.textlarge, 253, 123, 69, 119, 0)]
	[InlineData(MeshCreator.Types.textmedium, 657, 600, 38, 64, 2)]
	[InlineData(MeshCreator.Types.textsmall, 758, 200, 25, 38, 2)]
	public void EachTextSizeCutsItsGlyphsAndSpacesThem(MeshCreator.Types size, float x, float y, int width, int height, int gap)
	{
		Run.New();
		GameObject go = Quad(2, 1);
		MeshCreator.SetMesh("a b", go, size, Build.Atlas, false, MeshCreator.EAlignText.left);
		Vector3[] v = MeshOf(go).vertices;
		// On a 2 x 1 quad the factor is 0.5: medium "a" ends at 0.5 * 38 / 64, and "b" starts 0.5
		// * 36 / 64 + 0.2 along.
		Near(0.5f * width / height, v[1].x);
		Near(0.5f * (width - gap) / height, v[4].x);
		Near(0.5f * (width - 2 * gap) / height + 0.2f, v[8].x);
		Vector2[] uv = MeshOf(go).uv;
		Near(x / A, 1 - (y + height) / A, uv[0]);
		Near((x + width) / A, 1 - y / A, uv[3]);
		// Empty text leaves no vertices whatever the alignment.
		MeshCreator.SetMesh("", go, size, Build.Atlas, false, MeshCreator.EAlignText.center);
		MeshCreator.SetMesh("", go, size, Build.Atlas, false, MeshCreator.EAlignText.right);
		Assert.Empty(MeshOf(go).vertices);
	}

	// sprites by name (Easy), by city (city_N: MeshCreator's City table) and mirrored (EasyMir)
	[Fact]
	public void SpritesAreCutAtTheirNamedAndCityRects()
	{
		Run.New();
		Vector2[] title = MeshOf("TitleMesh").uv;
		// TitleMesh covers pixels 37 to 207 across and 2 to 100 down.
		Near(37 / A, 1 - 100 / A, title[0]);
		Near(207 / A, 1 - 2 / A, title[3]);
		Vector2[] earth = MeshOf(MenuManager.elements[6].GetComponent<Planet>().Cities2[3]).uv;
		Near(896 / A, 1 - 208 / A, earth[0]);
		Near(998 / A, 1 - 105 / A, earth[3]);
		Vector2[] moon = MeshOf(MenuManager.elements[7].GetComponent<Planet>().Cities2[0]).uv;
		Near(792 / A, 1 - 213 / A, moon[0]);
		OpenFirstLevel();
		Vector2[] home = MeshOf("HomeButton").uv;
		// HomeButton is mirrored, so uv[0] holds the right edge (1015) and uv[3] the left (918).
		Near(1015 / A, 1 - 541 / A, home[0]);
		Near(918 / A, 1 - 444 / A, home[3]);
		Assert.Equal(0, Host.Errors);
	}

	// a frame's border: ramka by its width (x; y in proportion) or, named, 24 pixels of the screen
	// (30 x 32 pixels a unit), the 24-pixel border of the atlas' Ramka (2, 2, 30, 511); window 0.12;
	// the width as written, whatever the device's decimal separator
	[Theory]
	[InlineData(MeshCreator.Types.ramka, "0.1", 6, -0.4f, -0.3f, 26 / A, 1 - 489 / A)]
	[InlineData(MeshCreator.Types.ramka, "frame", 6, -0.3f, -0.125f, 26 / A, 1 - 489 / A)]
	[InlineData(MeshCreator.Types.window, "frame", 5, -0.38f, -0.38f, 0.12f, 0.12f)]
	public void FramesKeepTheirBorders(MeshCreator.Types type, string width, int corner, float x, float y, float u, float v)
	{
		Run.New();
		GameObject go = Quad(4, 2);
		// On a 4 x 2 quad: "0.1" gives x -0.5 + 0.1 = -0.4 and y -0.5 + 0.1 * 4 / 2 = -0.3.
		// "frame" gives 24 / 30 / 4 = 0.2, so x -0.3, and 24 / 32 / 2 = 0.375, so y -0.125.
		WithADecimalComma(() => MeshCreator.SetMesh(width, go, type, Build.Atlas, false));
		Near(x, y, MeshOf(go).vertices[corner]);
		// The UV corner is 2 + 24 = 26 across and 2 + 511 - 24 = 489 down.
		Near(u, v, MeshOf(go).uv[corner]);
	}

	// DefineID keeps page 1's meshes; Fade gives a mesh's own colour the alpha, a fading plane its alpha
	[Fact]
	public void APageFadesItsMeshesInTheirOwnColours()
	{
		Run.New();
		Run.Tap("@Start");
		GameObject coin = GameObject.Find("CoinMesh");
		DefineID page = MenuManager.elementsMesh[1];
		Assert.Same(coin.GetComponent<MeshFilter>(), page.MshF[1]);
		Assert.Same(GameObject.Find("AdsMesh").GetComponent<MeshFilter>(), page.MshF[2]);
		Assert.Same(GameObject.Find("BackMesh").GetComponent<MeshFilter>(), page.MshF[3]);
		// Page 1 holds only three meshes, so slot 4 is empty.
		Assert.Null(page.MshF[4]);
		MeshCreator.ColorButton(coin, Color.gray);
		MenuManager.Fade(MenuManager.elements[1], 0.25f);
		// The gray RGB of 0.5 is kept and only the alpha becomes 0.25.
		foreach (Color c in MeshOf(coin).colors) Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.25f), c);
		foreach (Color c in MeshOf("AdsMesh").colors) Assert.Equal(new Color(1, 1, 1, 0.25f), c);
		Assert.Equal(0.25f, GameObject.Find("Play").renderer.material.color.a);
	}

	// MeshMaker: mirrored UVs of a rect of material 5, scaled to its size over the texture's; x over
	// the texture's width, y over its height
	[Fact]
	public void MeshMakerCutsAndChangesARect()
	{
		Run.New();
		OpenFirstLevel();
		Button home = GameObject.Find("HomeButton").GetComponent<Button>();
		home.SetMesh(5, new Rect(918, 444, 97, 97), 2, home.gameObject);
		Near(1015 / A, 1 - 541 / A, MeshOf(home.gameObject).uv[0]);
		Near(918 / A, 1 - 444 / A, MeshOf(home.gameObject).uv[3]);
		// With 2, a 97-pixel rect gives a scale of 97 / 1024.
		Near(97 / 1024f, home.transform.localScale.y);
		Assert.Contains("HomeButton", MenuManager.MeshName.ToArray());
		home.ChangeUV(new Rect(795, 658, 111, 112), 2, home.gameObject);
		Near(906 / A, 1 - 770 / A, MeshOf(home.gameObject).uv[0]);
		Near(795 / A, 1 - 658 / A, MeshOf(home.gameObject).uv[3]);
		Near(111 / 1024f, home.transform.localScale.x);
		// With a 256 x 512 texture, UVs are taken over that size: (64 + 32) / 256 = 96 / 256 and 1
		// - (128 + 64) / 512.
		Prefabs._GamePlayMaterials[0].mainTexture = new Texture2D(256, 512);
		home.SetMesh(0, new Rect(64, 128, 32, 64), 1, home.gameObject);
		Near(96 / 256f, 1 - 192 / 512f, MeshOf(home.gameObject).uv[0]);
		home.ChangeUV(new Rect(0, 256, 32, 64), 1, home.gameObject);
		Near(0, 1 - 256 / 512f, MeshOf(home.gameObject).uv[3]);
	}

	// the editor's tool on an object of its own: F8.plist's frames, positions then widths
	[Fact]
	public void ParserWritesTheFramesOfF8()
	{
		Run.New();
		// The old output is deleted so the read sees only this run's file.
		File.Delete("Assets/Menuatlas.txt");
		new GameObject("AtlasTool").AddComponent<Parser>();
		Run.Events("wait 1");
		Assert.Equal(0, Host.Errors);
		// The tool writes four frame positions, a separator line, then the widths of those four
		// frames.
		Assert.Equal(new[] {
			"new Vector2 (253,123),new Vector2 (183,2),new Vector2 (393,849),new Vector2 (180,123),",
			"-------------",
			"69,71,53,71," }, File.ReadAllLines("Assets/Menuatlas.txt"));
	}

	// atlas 3's frame list (atlas3.txt) prepared by Prefabs; a name not in it gets its second frame
	[Fact]
	public void APlistSpriteIsCutAtItsFrame()
	{
		Run.New();
		Run.Tap("@Start");
		Vector2[] uv = MeshOf("BackMesh").uv;
		Near(2 / A, 1 - 1624 / A, uv[0]);
		Near(66 / A, 1 - 1560 / A, uv[3]);
		// A name not in the list falls back to the list's second frame.
		Assert.Equal(new Rect(70, 1560, 128, 64), ReadImages.LoadFrame("none.png", 3));
	}

	// menu (camera at 0, 0, size 5: corners x -7.5, y -5..5) and level (the buttons' camera at
	// 11.37722, 7.18 looking back, size 7.9: left x 23.22722, right -0.47278, top 15.08, bottom -0.72)
	[Fact]
	public void LayoutFollowsTheCamerasCorners()
	{
		Run.New();
		Run.Tap("@Start");
		// The coin sits 0.3 in from the menu's corner at -7.5, -5.
		Near(-7.2f, -4.7f, GameObject.Find("CoinMesh").transform.position);
		Near(-7.2f, 4.7f, GameObject.Find("AdsMesh").transform.position);
		Near(18.9f, 12.5f, GameObject.Find("FONS").transform.localScale);
		Run.Tap("@Play");
		Run.Events("wait 5");
		// The buttons' camera looks back, so the screen's left edge is the larger x.
		Near(23.22722f - 0.4f - 0.2f, 15.08f - 0.4f, GameObject.Find("_money").transform.position);
		Near(23.22722f - 0.4f, -0.72f + 0.4f, GameObject.Find("CoinMesh").transform.position);
		Near(23.22722f - 1.1f - 0.75f, 15.08f - 0.75f, GameObject.Find("HomeButton").transform.position);
		Near(23.22722f - 0.75f, -0.72f + 0.75f, GameObject.Find("FireButton").transform.position);
		Near(-0.47278f + 0.75f, -0.72f + 0.75f, GameObject.Find("ResetButton").transform.position);
		Near(-0.47278f + 0.1f + 0.75f, 15.08f - 0.75f, GameObject.Find("SelectButton").transform.position);
		Near(-0.47278f + 0.1f + 2.25f, 15.08f - 0.75f, GameObject.Find("gift").transform.position);
		// The negative x scale mirrors the background.
		Near(-23.7f, 15.8f, GameObject.Find("BackGround").transform.localScale);
		Assert.Equal(0, Host.Errors);
	}

	// PlayGlow (2.4 x 1.2, ampl 0.8, speed 1: 1/30 a frame) shrinks below 1.92, grows past 2.4; with the
	// defaults (ampl 0.5, speed 10: 1/3 a frame) a glow of 3 stops short of 1.5 and turns back
	[Fact]
	public void TheHeartPulses()
	{
		Run.New();
		Run.Tap("@Start");
		Transform glow = GameObject.Find("PlayGlow").transform;
		// The starting values lie outside any scale, so the first frame replaces both.
		float min = 9, max = 0;
		for (int i = 0; i < 60; i++)
		{
			Run.Events("wait 1");
			min = Mathf.Min(min, glow.localScale.x);
			max = Mathf.Max(max, glow.localScale.x);
			// The glow keeps its 2.4 x 1.2 shape: y is always x - 1.2.
			Near(glow.localScale.x - 1.2f, glow.localScale.y);
		}
		// At 1 / 30 a frame it can pass a bound by at most one step.
		Assert.InRange(min, 1.92f - 1 / 30f, 1.92f);
		Assert.InRange(max, 2.4f, 2.4f + 1 / 30f);
		Transform plain = new GameObject("Pulse").transform;
		plain.localScale = new Vector3(3, 3, 1);
		plain.gameObject.AddComponent<Heart>();
		Run.Events("wait 5");
		Assert.True(plain.localScale.x < 2);
		Run.Events("wait 5");
		Assert.True(plain.localScale.x > 2.5f);
		// Beat(false) stops the pulsing, and the scale is held.
		Heart.Beat(false);
		float held = glow.localScale.x;
		Run.Events("wait 5");
		Assert.Equal(held, glow.localScale.x);
	}

	// the shop's list (pages 13.5 apart): a long drag snaps to the nearest page, a short one to the next
	[Fact]
	public void TheListSnapsToItsPages()
	{
		Run.New();
		Run.Tap("@Start");
		Run.Tap("@Shop");
		Transform items = GameObject.Find("ShopItems").transform;
		// A long 448-pixel drag snaps to the nearest page, -13.5; a short 64-pixel one still goes
		// on to the next, -27.
		Run.Events("down 672 448", "move 500 448", "move 224 448", "up", "wait 60");
		Near(-13.5f, items.position.x);
		Run.Events("down 672 448", "move 640 448", "move 608 448", "up", "wait 60");
		Near(-27f, items.position.x);
		Assert.Equal(0, Host.Errors);
	}

	// sound at 10 of 20, music at 16: the fuse mutes the music, which then comes back 0.01 a frame;
	// a boom of each bomb under SoundsExplosion (the super one 1.5 times louder), a shake each
	[Fact]
	public void FiringDucksTheMusicAndEachBombBooms()
	{
		Run.New();
		Run.Tap("@Start");
		MenuManager.SoundLevel = 10;
		Run.Tap("@Play");
		Run.Events("wait 5");
		Run.Tap("@SuperBomb");
		Run.Events("down 419 164", "wait 3", "up");
		Run.Tap("@StandardBomb");
		Run.Events("down 540 164", "wait 3", "up", "wait 2", "down @FireButton", "up", "wait 1");
		AudioSource music = Prefabs.WorldCamera.GetComponent<AudioSource>(), sound = GameObject.Find("Audio").GetComponent<AudioSource>();
		// Music is muted as soon as the fuse is lit.
		Assert.Equal(0f, music.volume);
		Assert.Same(Prefabs.AudioFiles[0], sound.clip);
		Assert.True(sound.isPlaying);
		// A sound level of 10 of 20 gives a volume of 0.5.
		Assert.Equal(0.5f, sound.volume);
		Run.Events("wait 40");
		float back = music.volume;
		// Forty frames on, the music is coming back at 0.01 a frame, and after ninety more it
		// rests at 16 / 20 = 0.8.
		Assert.InRange(back, 0.01f, 0.2f);
		Run.Events("wait 1");
		Near(back + 0.01f, music.volume);
		Run.Events("wait 90");
		Assert.Equal(0.8f, music.volume);
		Transform booms = GameObject.Find("SoundsExplosion").transform;
		Assert.Equal(2, booms.childCount);
		float[] volumes = new float[2];
		int i = 0;
		foreach (Transform boom in booms) volumes[i++] = boom.GetComponent<AudioSource>().volume;
		System.Array.Sort(volumes);
		// The super bomb's boom is 0.5 * 1.5 = 0.75.
		Assert.Equal(new[] { 0.5f, 0.75f }, volumes);
		Assert.Equal(2, GameManager.ShakeCount);
		Assert.Equal(0, Host.Errors);
	}

	// without in-app billing the ads icon stays; with it, its Autodestroy takes it away
	[Fact]
	public void AutodestroyGoesOnlyWithInAppBilling()
	{
		Run.New();
		Run.Tap("@Start");
		GameObject ads = GameObject.Find("AdsMesh");
		Assert.NotNull(ads);
		MenuManager._enableIaB = true;
		// Only the copy starts with in-app billing on, so only the copy destroys itself.
		GameObject copy = (GameObject)Object.Instantiate(ads);
		Run.Events("wait 1");
		// A destroyed object converts to false.
		Assert.False(copy);
		Assert.True(ads);
	}

	// the Android readers read the package's assets through jar:file://<dataPath>!/assets/; the level's
	// numbers as written, on a device whose decimal separator is a comma
	[Fact]
	public void TheLevelFileIsReadThroughTheAndroidReader()
	{
		Run.New();
		WithADecimalComma(OpenFirstLevel);
		Assert.Equal(3, ReadData.CountBox);
		Assert.Equal(2, ReadData.dynamitesCount);
		// Values are read as written even though the culture writes a decimal comma.
		Assert.Equal(11.2473f, ReadData.heightP);
		Assert.Equal(5.8365f, ReadData._LevelHeigth);
		Assert.Equal(21f, ReadData._scaleLevel);
		string level = ReadData.LoadAndroid("EarthLevels", "system1.1.txt");
		Assert.StartsWith("Material0\nCEMENT_GRAY\n", level);
		// Both readers return the same text for the same asset.
		Assert.Equal(level, MenuManager.LoadAndroid("EarthLevels/system1.1.txt"));
		Assert.StartsWith("back.png\n{{2,1560},{64,64}}\n", ReadImages.LoadAndroid("ImgXML/atlas3.txt"));
	}

	[Fact]
	public void TheMD5OfAKnownStringIsItsUpperCaseHex()
	{
		// The hex is upper case, with no separators.
		Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MenuManager.CalculateMD5Hash("abc"));
	}
}
