/*
 * Holds scene references set in the Inspector and exposes them through static properties, so other
 * code reaches them without a reference to the instance. Awake stores the instance and feeds each
 * assigned plist TextAsset to ReadImages.PrepareXML, using its array index as the file number.
 */
using UnityEngine;


public class Prefabs : MonoBehaviour
{

	static Prefabs _this;
	
	public Beam _beam;
	public GameObject plane;
	public Transform _AllBeams;
	public string[] _nameMaterial;
	public Bomb[] _bomb;
	public GameObject[] Explosion;
	public GameObject[] Levelbars;
	public Texture2D[] TextCities;
	public AudioClip[] CitiesAudio;
	public AudioClip[] _AudioFiles;
	public Texture2D[] PlusMinus;
	public TextMesh[] Text3D;
	public Material[] GamePlayMaterials;
	public TextAsset[] _PlistFile;
	public Camera _WorldCamera;
	public Camera _MainCamera;
	/// <summary>
	/// The sizes given here are defaults that the Inspector's serialized values replace.
	/// </summary>
	public Texture2D[] ButtonText = new Texture2D[4];
	public Texture2D[] Other = new Texture2D[4];
	public GameObject[] Buttons = new GameObject[5];
	public GameObject[] Lines = new GameObject[2];
	public GameObject[] FlashPlanes ;
	public GameObject[] Tutorials = new GameObject[2];
	public GameObject[] banners ;
	public void Awake()
	{
		_this = this;
		// Null slots are skipped but keep their index, so file numbers match array positions.
		for (int i = 0; i < _PlistFile.Length; i++) if (_PlistFile[i]) ReadImages.PrepareXML(_PlistFile[i], i);
		
	}
	
	 public static string[] nameMaterial = { "CEMENT_GRAY","METAL"};
	/// <summary>
	/// TextureWidth, TextLength and OrderLevel each have 20 entries, and Order has 20 pairs whose
	/// first value equals the row index. These tables therefore line up by the same 0–19 index.
	/// </summary>
	public static int[] TextureWidth = { 208,0,369,270,320,215,339,264,320,0,299,239,261,
		286,336,173,245,0,0,0};
	
	public static int[,] Order = { { 0, 7 }, { 1, 9 }, { 2, 3 }, { 3, 4 }, { 4, 8 }, { 5, 6 }, { 6, 9 },
		{ 7, 5 }, { 8, 9 }, { 9, 9 }, { 10, 14 }, { 11, 10 }, { 12, 11 }, { 13, 1 }, { 14, 13 },
		{ 15, 16 }, { 16, 12 }, { 17, 9 },{ 18, 9 },{ 19, 9 }};

	//pictures of texts
	public static int[] TextLength = { 124,202,192,125,127,142,105,133,102,0,181,152,170,174,203,110,150,0,0,0};
	/////// level bars order
	public static int[] OrderLevel = { 0, 8, 9, 6, 4, 3, 2, 1, 7, 5, 0, 13, 14, 15, 11, 12, 17, 16, 0, 0 };
	
	public static string[] AllertText = { "Please set some explosives first!", "You can't set the dynamite here", "Only one dynamite per beam is allowed!"};
	
	
	
	/// <summary>
	/// Each getter dereferences _this, so it throws a NullReferenceException if called before Awake
	/// or with no instance in the scene.
	/// </summary>
	public static  Beam _Beam{ get { return _this._beam;} }
	public static  GameObject _plane{ get { return _this.plane;} }
	public static  Transform AllBeams{ get { return _this._AllBeams;} }
	 
	public static Bomb[] _Bomb{ get { return _this._bomb;} }
	public static  GameObject[] _Explosion{ get { return _this.Explosion;} }
	public static  GameObject[] _Levelbars{ get { return _this.Levelbars;} }
	public static  Texture2D[] _TextCities{ get { return _this.TextCities;} }
	public static  AudioClip[] _CitiesAudio{ get { return _this.CitiesAudio;} }
	public static  AudioClip[] AudioFiles{ get { return _this._AudioFiles;} }
	public static  Texture2D[] _PlusMinus{ get { return _this.PlusMinus;} }
	public static TextMesh[] _3DText{ get { return _this.Text3D;} }
	public static  Material[] _GamePlayMaterials{ get { return _this.GamePlayMaterials;} }
	public static TextAsset[] PlistFile{ get { return _this._PlistFile;} }
	
	public static  Camera WorldCamera{ get { return _this._WorldCamera;} }
	public static Camera MainCamera{get { return _this._MainCamera;} }

	public static Texture2D[] _ButtonText{ get { return _this.ButtonText;} }
	public static Texture2D[] _Other{ get { return _this.Other;} }
	public static GameObject[] _Buttons{ get { return _this.Buttons;} }
	public static GameObject[] _Lines{ get { return _this.Lines;} }
	
	public static GameObject[] _FlashPlanes{ get { return _this.FlashPlanes;} }
	
	public static  GameObject[] _Tutorials{ get { return _this.Tutorials;} }
	public static  GameObject[] Banner{ get { return _this.banners;} }

	
}
