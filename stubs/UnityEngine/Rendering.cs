// Stand-in of the Unity engine: cameras, renderers, materials, textures, meshes, text and audio, with
// the members that the game's scripts and its start call. Nothing is drawn or heard: they keep state.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera is on by default here and projection is always orthographic, whatever this
		/// flag says, whereas a new Unity camera is perspective.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5f;

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// the enabled, active camera named "Main Camera"
		public static Camera main
		{
			get
			{
				foreach (Component c in Host.components)
					if (c is Camera && !c.destroyed && ((Camera)c).enabled && c.gameObject.activeInHierarchy && c.name == "Main Camera") return (Camera)c;
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float x = (p.x / pixelWidth * 2 - 1) * HalfWidth, y = (p.y / pixelHeight * 2 - 1) * orthographicSize;
			return transform.position + transform.Rotate(new Vector3(x, y, p.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float x = Vector3.Dot(d, transform.Rotate(new Vector3(1, 0, 0))), y = Vector3.Dot(d, transform.Rotate(new Vector3(0, 1, 0)));
			return new Vector3((x / HalfWidth + 1) / 2 * pixelWidth, (y / orthographicSize + 1) / 2 * pixelHeight, Vector3.Dot(d, transform.Rotate(new Vector3(0, 0, 1))));
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.Rotate(new Vector3(0, 0, 1)));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field here, whereas Unity's getter hands back a copy of the material made for
		/// this renderer.
		/// </summary>
		public Material material;
		internal override void OnCloned() { if (material != null) material = (Material)material.MemberwiseCloneOf(); }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name yields a new shader here, whereas Unity gives null for a name it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; name = shader.name; }
		public void SetColor(string propertyName, Color c) { if (propertyName == "_Color") color = c; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Mesh : Object
	{
		Vector3[] v = new Vector3[0];
		Vector2[] u = new Vector2[0];
		int[] t = new int[0];
		Color[] c = new Color[0];
		public Vector3[] vertices { get { return (Vector3[])v.Clone(); } set { v = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])u.Clone(); } set { u = (Vector2[])value.Clone(); } }
		public int[] triangles { get { return (int[])t.Clone(); } set { t = (int[])value.Clone(); } }
		public Color[] colors { get { return (Color[])c.Clone(); } set { c = (Color[])value.Clone(); } }
		public void Clear() { v = new Vector3[0]; u = new Vector2[0]; t = new int[0]; c = new Color[0]; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
		internal override void OnCloned() { if (mesh != null) mesh = (Mesh)mesh.MemberwiseCloneOf(); }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object
	{
		public float length;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// plays in frame time: isPlaying until the clip's length has passed
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		[NonSerialized] float started = -1;
		public void Play() { started = Time.realtimeSinceStartup; }
		public void Stop() { started = -1; }
		public bool isPlaying { get { return started >= 0 && clip != null && Time.realtimeSinceStartup - started < clip.length; } }
	}
}
