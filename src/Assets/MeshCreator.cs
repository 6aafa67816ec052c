/*
 * Builds the vertices, triangles, UVs and vertex colours of a GameObject's mesh from a region of a
 * texture atlas. The result is a single sprite, a mirrored or stretched sprite, a bordered frame,
 * or a line of text laid out from per-glyph tables. SetMesh is the entry point: it turns a name
 * into a pixel rectangle in coord, normalises it into Frect against the material's texture size,
 * and calls the builder chosen by the Types value. Each builder writes to the MeshFilter cached in
 * Msf and keeps its colour array in _colors, which ColorButtonAlpha later rewrites so colours can
 * change without rebuilding geometry. coord, Frect, FontHeight, center and the cached component
 * references are static, so all instances share them and each call overwrites what the previous
 * one left. Awake runs SetMesh from the inspector fields unless Nostart is set.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// Needs a MeshFilter on the same object and a renderer for the material; SetMesh looks up both
/// through the GameObject.
/// </summary>
public class MeshCreator : MonoBehaviour
{
	/// <summary>
	/// Material whose mainTexture is the atlas; SetMesh divides every pixel rectangle by its width
	/// and height.
	/// </summary>
	public Material mat;
	/// <summary>
	/// Passed to SetMesh as Parametr: a sprite name, a city_ name, the text to draw for the text
	/// types, or a border width for ramka.
	/// </summary>
	public string NameObj;
	/// <summary>
	/// When true, Awake builds nothing and the mesh waits for an explicit SetMesh call.
	/// </summary>
	public bool Nostart;
	public EAlignText AlignText = EAlignText.center;
	/// <summary>
	/// Picks which builder SetMesh runs when Awake starts it.
	/// </summary>
	public Types TypeMesh;
	
	
	#region ParticalTypes
	
	  public enum Types
	  {
	    /// <summary>
	    /// Single quad showing the sprite once, built by Easy.
	    /// </summary>
	    Easy,
	    /// <summary>
	    /// Mirror
	    /// </summary>
	    hor,
	    /// <summary>
	    /// Four quads around the centre, each showing the sprite mirrored about the middle lines;
	    /// built by Quadr.
	    /// </summary>
	    quad,
	    /// <summary>
	    /// Bordered frame from RamkaQuadr; SetMesh replaces the looked-up rectangle with a fixed
	    /// one for this type.
	    /// </summary>
	    ramka,
	    /// <summary>
	    /// One-row frame with mirrored end caps, built by RamkaHor.
	    /// </summary>
	    ramkahor,
	    /// <summary>
	    /// Text laid out by Text with font size 1.
	    /// </summary>
	    textlarge,
	    /// <summary>
	    /// Text with font size 2.
	    /// </summary>
	    textmedium,
	    /// <summary>
	    /// Text with font size 3.
	    /// </summary>
	    textsmall,
	    textDigit,
		/// <summary>
		/// Easy with the sprite flipped left to right through its UVs.
		/// </summary>
		EasyMir,
		/// <summary>
		/// Frame with an open centre that maps the whole texture, built by Window.
		/// </summary>
		window,
		/// <summary>
		/// Stretchable three-slice strip from threepart.
		/// </summary>
		three,
		/// <summary>
		/// Easy quad whose rectangle comes from ReadImages.LoadFrame instead of the name table.
		/// </summary>
		plistData,
		/// <summary>
		/// Same as three but with every triangle's winding reversed, from threepartMir.
		/// </summary>
		threeMir,
	  }
	  /// <summary>
	  /// Напрвление строки шрифта
	  /// </summary>
	  public enum EAlignText
	  {
			/// <summary>
			/// Text is centred on x = 0; right makes it end at x = 0 and left makes it start there.
			/// </summary>
			center,
			right,
			left,	  
	  }
		
		
		
		
		/// <summary>
		/// Vertex colour array last handed to the mesh; each builder that sets it sizes it to its
		/// own vertex count, which lets ColorButtonAlpha recolour in place.
		/// </summary>
		private Color[] _colors;
		
		/// <summary>
		/// MeshFilter of this object, assigned by SetMesh before any builder runs; builders and
		/// ColorButtonAlpha write through it.
		/// </summary>
		private MeshFilter Msf;

		public float alphacolor;

		/// <summary>
		/// Colour last applied by ColorButtonAlpha; with nocolor it supplies the RGB while only the
		/// alpha changes.
		/// </summary>
		public Color _Color;

		/// <summary>
		/// Awake passes it to SetMesh, which then tints the mesh gray instead of white.
		/// </summary>
		public bool GrayColor;

    /// <summary>
    /// Scratch colour built in ColorButtonAlpha; being static, it only means something within one
    /// call.
    /// </summary>
    private static Color TempColor;

    /// <summary>
    /// Horizontal shift subtracted from every glyph x in Text, set by the alignment; for centre or
    /// right alignment with empty text it keeps the value from an earlier call.
    /// </summary>
    private static float center;

    /// <summary>
    /// Pixel height of the current glyph row; Text resets it per size and per character and uses it
    /// both to scale glyph widths and to find a glyph's bottom edge in the atlas.
    /// </summary>
    private static float FontHeight = 136;

    /// <summary>
    /// Pixel rectangle picked by SetMesh: x and y are the top-left corner measured from the
    /// texture's top edge, z and w the width and height. A name that matches no case leaves the
    /// previous call's value in place unless the type overrides it.
    /// </summary>
    private static Vector4 coord;

    /// <summary>
    /// coord copied into a Rect, still in pixels.
    /// </summary>
    private static Rect Pxrect;

    /// <summary>
    /// Pxrect divided by the texture size, so 0..1 with y still counted from the top; builders flip
    /// it with 1 - y when writing UVs.
    /// </summary>
    private static Rect Frect;

    /// <summary>
    /// Unit quad centred on the origin, corners ordered bottom-left, bottom-right, top-left,
    /// top-right; Easy assigns it to every mesh it builds.
    /// </summary>
    private static Vector3[] EnewVertices = new Vector3[]
		{
		new Vector3(-0.5f, -0.5f),
		new Vector3(0.5f, -0.5f),
		new Vector3(-0.5f, 0.5f),
		new Vector3(0.5f, 0.5f)
		};

    /// <summary>
    /// Two triangles over the quad: 0-1-3 and 0-3-2.
    /// </summary>
    private static int[] EnewTriangles = new int[]
		{
		0,
		1,
		3,
		0,
		3,
		2
		};

    /// <summary>
    /// Same corners as EnewVertices; EasyMir differs from Easy only in its UVs.
    /// </summary>
    private static Vector3[] EMnewVertices = new Vector3[]
    {
      new Vector3(-0.5f, -0.5f),
      new Vector3(0.5f, -0.5f),
      new Vector3(-0.5f, 0.5f),
      new Vector3(0.5f, 0.5f)
    };

    private static int[] EMnewTriangles = new int[]
    {
      0,
      1,
      3,
      0,
      3,
      2
    };

    /// <summary>
    /// Two quads side by side split at x = 0: indices 0-2 run along the bottom edge, 3-5 along the
    /// top.
    /// </summary>
    private static Vector3[] HnewVertices = new Vector3[]
		{
		new Vector3(-0.5f, -0.5f),
		new Vector3(0f, -0.5f),
		new Vector3(0.5f, -0.5f),
		new Vector3(-0.5f, 0.5f),
		new Vector3(0f, 0.5f),
		new Vector3(0.5f, 0.5f)
		};

    /// <summary>
    /// Left quad uses vertices 0, 1, 4, 3 and right quad 1, 2, 5, 4.
    /// </summary>
    private static int[] HnewTriangles = new int[]
		{
		0,
		1,
		4,
		0,
		4,
		3,
		1,
		2,
		5,
		1,
		5,
		4
		};

    /// <summary>
    /// Pixel width of each glyph, indexed by the value letterSelect returns; the same index reads
    /// FontPos.
    /// </summary>
    private static int[] FontWidth = new int[]
		{
		69,
		71,
		53,
		71,
		65,
		47,
		68,
		66,
		29,
		38,
		72,
		31,
		102,
		66,
		67,
		72,
		70,
		48,
		43,
		50,
		68,
		66,
		95,
		61,
		68,
		59,
		88,
		78,
		78,
		83,
		68,
		67,
		87,
		86,
		33,
		41,
		79,
		66,
		94,
		85,
		92,
		77,
		91,
		77,
		49,
		68,
		79,
		77,
		113,
		75,
		77,
		65,
		77,
		39,
		66,
		61,
		69,
		63,
		69,
		62,
		63,
		69,
		77,
		29,
		54,
		34,
		38,
		29,
		102,
		28,
		49,
		40,
		42,
		45,
		35,
		36,
		45,
		45,
		19,
		20,
		43,
		37,
		50,
		45,
		49,
		42,
		49,
		41,
		29,
		37,
		41,
		42,
		60,
		40,
		42,
		35,
		32,
		19,
		17,
		29,
		52,
		19,
		23,
		20,
		27,
		31,
		38,
		38,
		29,
		38,
		32,
		24,
		38,
		36,
		18,
		22,
		40,
		18,
		53,
		34,
		36,
		40,
		38,
		26,
		25,
		27,
		37,
		35,
		50,
		33,
		36,
		32,
		42,
		21,
		37,
		33,
		37,
		34,
		37,
		34,
		35,
		38,
		42,
		25,
		26,
		20,
		26,
		23,
		19,
		25,
		24,
		13,
		16,
		25,
		14,
		35,
		24,
		25,
		25,
		25,
		18,
		17,
		19,
		25,
		24,
		32,
		23,
		24,
		21,
		14,
		15,
		11,
		14,
		13,
		19,
		21,
		20,
		28,
		31,
		28,
		27,
		30,
		24,
		25,
		30,
		29,
		13,
		16,
		28,
		24,
		32,
		30,
		31,
		28,
		31,
		27,
		19,
		25,
		29,
		27,
		38,
		26,
		27,
		23,
		27,
		16,
		23,
		23,
		24,
		22,
		24,
		21,
		23,
		24,
		55,
		54
		};

    /// <summary>
    /// Top-left pixel of each glyph in the atlas, y counted from the top, indexed like FontWidth.
    /// </summary>
    private static Vector2[] FontPos = new Vector2[]
		{
		new Vector2(253f, 123f),
		new Vector2(183f, 2f),
		new Vector2(393f, 849f),
		new Vector2(180f, 123f),
		new Vector2(460f, 244f),
		new Vector2(450f, 728f),
		new Vector2(330f, 607f),
		new Vector2(392f, 365f),
		new Vector2(548f, 486f),
		new Vector2(523f, 365f),
		new Vector2(179f, 244f),
		new Vector2(499f, 728f),
		new Vector2(2f, 123f),
		new Vector2(394f, 2f),
		new Vector2(324f, 123f),
		new Vector2(106f, 123f),
		new Vector2(179f, 365f),
		new Vector2(448f, 849f),
		new Vector2(451f, 607f),
		new Vector2(398f, 728f),
		new Vector2(328f, 486f),
		new Vector2(393f, 123f),
		new Vector2(2f, 244f),
		new Vector2(460f, 365f),
		new Vector2(322f, 365f),
		new Vector2(337f, 728f),
		new Vector2(2f, 728f),
		new Vector2(99f, 244f),
		new Vector2(177f, 486f),
		new Vector2(95f, 607f),
		new Vector2(253f, 244f),
		new Vector2(323f, 244f),
		new Vector2(2f, 849f),
		new Vector2(91f, 849f),
		new Vector2(498f, 849f),
		new Vector2(465f, 486f),
		new Vector2(98f, 365f),
		new Vector2(392f, 244f),
		new Vector2(2f, 365f),
		new Vector2(92f, 728f),
		new Vector2(2f, 486f),
		new Vector2(258f, 849f),
		new Vector2(2f, 607f),
		new Vector2(258f, 728f),
		new Vector2(400f, 607f),
		new Vector2(256f, 2f),
		new Vector2(96f, 486f),
		new Vector2(179f, 849f),
		new Vector2(563f, 244f),
		new Vector2(106f, 2f),
		new Vector2(180f, 607f),
		new Vector2(398f, 486f),
		new Vector2(179f, 728f),
		new Vector2(496f, 607f),
		new Vector2(326f, 2f),
		new Vector2(527f, 2f),
		new Vector2(259f, 607f),
		new Vector2(462f, 2f),
		new Vector2(257f, 486f),
		new Vector2(526f, 123f),
		new Vector2(461f, 123f),
		new Vector2(251f, 365f),
		new Vector2(179f, 728f),
		new Vector2(537f, 607f),
		new Vector2(337f, 849f),
		new Vector2(527f, 244f),
		new Vector2(508f, 486f),
		new Vector2(532f, 728f),
		new Vector2(2f, 2f),
		new Vector2(533f, 849f),
		new Vector2(694f, 134f),
		new Vector2(563f, 860f),
		new Vector2(669f, 362f),
		new Vector2(743f, 2f),
		new Vector2(722f, 838f),
		new Vector2(685f, 772f),
		new Vector2(742f, 68f),
		new Vector2(696f, 2f),
		new Vector2(892f, 2f),
		new Vector2(563f, 728f),
		new Vector2(568f, 607f),
		new Vector2(645f, 845f),
		new Vector2(642f, 134f),
		new Vector2(695f, 68f),
		new Vector2(645f, 2f),
		new Vector2(623f, 468f),
		new Vector2(644f, 68f),
		new Vector2(678f, 240f),
		new Vector2(797f, 240f),
		new Vector2(706f, 468f),
		new Vector2(623f, 534f),
		new Vector2(613f, 600f),
		new Vector2(563f, 362f),
		new Vector2(563f, 794f),
		new Vector2(579f, 534f),
		new Vector2(744f, 534f),
		new Vector2(789f, 68f),
		new Vector2(894f, 68f),
		new Vector2(773f, 600f),
		new Vector2(783f, 346f),
		new Vector2(590f, 68f),
		new Vector2(871f, 2f),
		new Vector2(823f, 68f),
		new Vector2(849f, 2f),
		new Vector2(828f, 240f),
		new Vector2(790f, 2f),
		new Vector2(657f, 600f),
		new Vector2(648f, 706f),
		new Vector2(745f, 452f),
		new Vector2(645f, 779f),
		new Vector2(787f, 134f),
		new Vector2(823f, 2f),
		new Vector2(608f, 713f),
		new Vector2(724f, 951f),
		new Vector2(761f, 706f),
		new Vector2(848f, 68f),
		new Vector2(745f, 134f),
		new Vector2(759f, 772f),
		new Vector2(590f, 2f),
		new Vector2(762f, 944f),
		new Vector2(686f, 951f),
		new Vector2(721f, 240f),
		new Vector2(605f, 860f),
		new Vector2(776f, 452f),
		new Vector2(814f, 346f),
		new Vector2(821f, 134f),
		new Vector2(705f, 534f),
		new Vector2(736f, 600f),
		new Vector2(590f, 134f),
		new Vector2(748f, 346f),
		new Vector2(684f, 845f),
		new Vector2(763f, 240f),
		new Vector2(625f, 362f),
		new Vector2(850f, 134f),
		new Vector2(697f, 600f),
		new Vector2(713f, 346f),
		new Vector2(667f, 468f),
		new Vector2(725f, 706f),
		new Vector2(666f, 534f),
		new Vector2(723f, 772f),
		new Vector2(688f, 706f),
		new Vector2(605f, 794f),
		new Vector2(579f, 468f),
		new Vector2(758f, 200f),
		new Vector2(568f, 673f),
		new Vector2(732f, 306f),
		new Vector2(676f, 200f),
		new Vector2(692f, 911f),
		new Vector2(785f, 200f),
		new Vector2(731f, 200f),
		new Vector2(660f, 966f),
		new Vector2(759f, 838f),
		new Vector2(806f, 200f),
		new Vector2(705f, 306f),
		new Vector2(800f, 412f),
		new Vector2(42f, 970f),
		new Vector2(641f, 926f),
		new Vector2(678f, 306f),
		new Vector2(704f, 200f),
		new Vector2(646f, 428f),
		new Vector2(775f, 306f),
		new Vector2(765f, 412f),
		new Vector2(754f, 306f),
		new Vector2(619f, 428f),
		new Vector2(634f, 966f),
		new Vector2(113f, 970f),
		new Vector2(667f, 911f),
		new Vector2(623f, 666f),
		new Vector2(745f, 666f),
		new Vector2(784f, 412f),
		new Vector2(824f, 200f),
		new Vector2(763f, 878f),
		new Vector2(841f, 200f),
		new Vector2(768f, 666f),
		new Vector2(744f, 412f),
		new Vector2(722f, 666f),
		new Vector2(741f, 904f),
		new Vector2(494f, 970f),
		new Vector2(213f, 970f),
		new Vector2(464f, 970f),
		new Vector2(619f, 200f),
		new Vector2(310f, 970f),
		new Vector2(615f, 926f),
		new Vector2(592f, 428f),
		new Vector2(278f, 970f),
		new Vector2(373f, 970f),
		new Vector2(831f, 306f),
		new Vector2(813f, 306f),
		new Vector2(434f, 970f),
		new Vector2(608f, 966f),
		new Vector2(79f, 970f),
		new Vector2(246f, 970f),
		new Vector2(180f, 970f),
		new Vector2(404f, 970f),
		new Vector2(147f, 970f),
		new Vector2(590f, 200f),
		new Vector2(723f, 412f),
		new Vector2(596f, 673f),
		new Vector2(342f, 970f),
		new Vector2(563f, 428f),
		new Vector2(2f, 970f),
		new Vector2(648f, 200f),
		new Vector2(553f, 970f),
		new Vector2(698f, 428f),
		new Vector2(524f, 970f),
		new Vector2(795f, 306f),
		new Vector2(673f, 428f),
		new Vector2(674f, 666f),
		new Vector2(589f, 926f),
		new Vector2(717f, 911f),
		new Vector2(582f, 966f),
		new Vector2(699f, 666f),
		new Vector2(649f, 666f),
		new Vector2(563f, 926f),
		new Vector2(872f, 132f),
		new Vector2(817f, 409f)
		};

    /// <summary>
    /// Pixel rectangles as x, y, width, height, indexed by the number that follows city_ in
    /// SetMesh's name.
    /// </summary>
    private static Vector4[] City = new Vector4[]
		{
		new Vector4(688f, 108f, 102f, 105f),
		new Vector4(878f, 2f, 102f, 103f),
		new Vector4(480f, 105f, 102f, 108f),
		new Vector4(896f, 105f, 102f, 103f),
		new Vector4(491f, 215f, 103f, 101f),
		new Vector4(382f, 323f, 102f, 101f),
		new Vector4(654f, 2f, 107f, 101f),
		new Vector4(272f, 105f, 102f, 113f),
		new Vector4(701f, 215f, 102f, 101f),
		new Vector4(701f, 215f, 102f, 101f),
		new Vector4(798f, 318f, 102f, 101f),
		new Vector4(590f, 318f, 102f, 101f),
		new Vector4(909f, 210f, 102f, 101f),
		new Vector4(37f, 254f, 102f, 101f),
		new Vector4(38f, 357f, 102f, 101f),
		new Vector4(441f, 2f, 102f, 101f),
		new Vector4(218f, 2f, 102f, 101f),
		new Vector4(436f, 2f, 102f, 101f),
		new Vector4(218f, 2f, 102f, 101f),
		new Vector4(218f, 2f, 102f, 101f),
		new Vector4(792f, 105f, 102f, 108f),
		new Vector4(278f, 220f, 107f, 101f),
		new Vector4(584f, 105f, 102f, 108f),
		new Vector4(174f, 228f, 102f, 103f),
		new Vector4(596f, 215f, 103f, 101f),
		new Vector4(486f, 323f, 102f, 101f),
		new Vector4(763f, 2f, 107f, 101f),
		new Vector4(376f, 105f, 102f, 113f),
		new Vector4(805f, 215f, 102f, 101f),
		new Vector4(701f, 215f, 102f, 101f),
		new Vector4(902f, 318f, 102f, 101f),
		new Vector4(694f, 318f, 102f, 101f),
		new Vector4(174f, 333f, 102f, 101f),
		new Vector4(896f, 105f, 102f, 103f),
		new Vector4(387f, 220f, 102f, 101f),
		new Vector4(545f, 2f, 107f, 101f),
		new Vector4(327f, 2f, 107f, 101f),
		new Vector4(272f, 105f, 102f, 113f),
		new Vector4(701f, 215f, 102f, 101f),
		new Vector4(701f, 215f, 102f, 101f)
		};

    /// <summary>
    /// Maps grid line index 0..3 to a coordinate on 0..1: 0 and 3 give the outer edges, 1 gives x1
    /// and 2 gives 1 - x1, so the inner lines sit x1 in from each edge. With x1 = 0.33 the lines
    /// fall at 0, 0.33, 0.67 and 1; any other index gives 0.
    /// </summary>
    private static float GivePartFrame(int i1, float x1)
		{
			
			float p1 = 0f;
			
			if (i1 == 0)
			{p1 = 0f;}
			if (i1 == 1)
			{p1 = x1;}
			if (i1 == 2)
			{p1 = 1f - x1;}
			if (i1 == 3)
			{p1 = 1f;}
		
		return p1;
		}

    /// <summary>
    /// Builds a 4 by 4 grid of vertices spanning 0..1 in both axes, with inner lines x and y in
    /// from the edges, and nine cells of two triangles each. Vertex i * 4 + j lies on column i and
    /// row j. The UV grid is fixed at 0.33, so each cell maps to a third of the texture per axis
    /// while the mesh borders follow x and y.
    /// </summary>
    private void CreateFrame3x3(Mesh msh, float x, float y)
    {
      Vector3[] vertices = new Vector3[16];
      // Groups of six indices cover the nine cells, each as two triangles over its four corners.
      int[] triangles = new int[]
      {
      0,
      1,
      4,
      5,
      4,
      1,
      1,
      2,
      5,
      6,
      5,
      2,
      2,
      3,
      6,
      7,
      6,
      3,
      4,
      5,
      8,
      9,
      8,
      5,
      5,
      6,
      9,
      10,
      9,
      6,
      6,
      7,
      10,
      11,
      10,
      7,
      8,
      9,
      12,
      13,
      12,
      9,
      9,
      10,
      13,
      14,
      13,
      10,
      10,
      11,
      14,
      15,
      14,
      11
      };
      Vector2[] uv = new Vector2[16];
      float vx;
      for (int i = 0; i < 4; i++)
      {
        vx = GivePartFrame(i, x);
        float u = GivePartFrame(i, 0.33f);
        for (int j = 0; j < 4; j++)
        {
          float v = GivePartFrame(j, 0.33f);
          float vy = GivePartFrame(j, y);
          vertices[i * 4 + j] = new Vector3(vx, vy, 0f);
          // uv holds Vector2, so the Vector3's z is dropped on assignment.
          uv[i * 4 + j] = new Vector3(u, v, 0f);
        }
      }
      msh.vertices = vertices;
      msh.triangles = triangles;
      msh.uv = uv;
    }

    /// <summary>
    /// Builds one quad showing the Frect region. The v values are 1 - yMax at the bottom and 1 - y
    /// at the top because Frect counts y downward from the texture's top while UVs count upward.
    /// Example: coord (926, 0, 94, 156) on a 1024 by 1024 texture gives Frect y 0 and yMax about
    /// 0.152, so v runs from about 0.848 to 1.
    /// </summary>
    private static void Easy(MeshCreator MCr)
    {
      // All colours start as (0, 0, 0, 0); SetMesh fills them through ColorButton after the
      // builder returns.
      Color[] colors = new Color[4];
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = EnewVertices;
      MCr.Msf.mesh.triangles = EnewTriangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      // Kept so later tint calls can refill and reassign the same array.
      MCr._colors = colors;
    }

    /// <summary>
    /// Same quad as Easy with u swapped between left and right corners, so the sprite appears
    /// flipped horizontally.
    /// </summary>
    private static void EasyMir(MeshCreator MCr)
    {
      Color[] colors = new Color[4];
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.y),
      new Vector2(Frect.x, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = EMnewVertices;
      MCr.Msf.mesh.triangles = EMnewTriangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Two quads meeting at x = 0: the left one shows the sprite from x to xMax and the right one
    /// runs from xMax back to x, so the image is followed by its mirror and the shared middle
    /// column samples the sprite's right edge.
    /// </summary>
    private static void MirorHor(MeshCreator MCr)
    {
      Color[] colors = new Color[6];
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y),
      new Vector2(Frect.x, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = HnewVertices;
      MCr.Msf.mesh.triangles = HnewTriangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Five vertex columns at -0.5, -0.29, 0, 0.29 and 0.5. The outer strips map the first 25
    /// texture pixels of the region, the inner ones stretch from there to the region's right edge,
    /// and the right half repeats the left in mirror order, so the frame is symmetric with the
    /// centre column at xMax. Example: a 1024-pixel-wide texture gives borderU of about 0.0244.
    /// </summary>
    private static void RamkaHor(MeshCreator MCr, Material _mat)
    {
      int borderPx = 25;
      float borderX = 0.21f;
      // Multiplying by 1f makes this a float division; an int over an int would truncate to 0.
      float borderU = borderPx / (_mat.mainTexture.width * 1f);
      Color[] colors = new Color[10];
      Vector3[] vertices = new Vector3[]
      {
      new Vector3(-0.5f, -0.5f),
      new Vector3(-0.5f + borderX, -0.5f),
      new Vector3(0f, -0.5f),
      new Vector3(0.5f - borderX, -0.5f),
      new Vector3(0.5f, -0.5f),
      new Vector3(-0.5f, 0.5f),
      new Vector3(-0.5f + borderX, 0.5f),
      new Vector3(0f, 0.5f),
      new Vector3(0.5f - borderX, 0.5f),
      new Vector3(0.5f, 0.5f)
      };
      // Four quads between the bottom row (0-4) and the top row (5-9), each as two triangles.
      int[] triangles = new int[]
      {
      0,
      6,
      1,
      0,
      5,
      6,
      1,
      7,
      2,
      1,
      6,
      7,
      2,
      8,
      3,
      2,
      7,
      8,
      3,
      9,
      4,
      3,
      8,
      9
      };
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x + borderU, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x + borderU, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.x + borderU, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y),
      new Vector2(Frect.x + borderU, 1f - Frect.y),
      new Vector2(Frect.x, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = vertices;
      MCr.Msf.mesh.triangles = triangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Three-slice strip: the left and right caps have fixed widths in mesh units and sample 120
    /// and 25 texture pixels from the region's edges, while the middle stretches over what remains.
    /// leftWidth + rightWidth must stay at or below 1 for the caps not to cross. Example: 0.42 and
    /// 0.11 put the inner edges at -0.08 and 0.39; a 1024-pixel texture gives leftU about 0.117 and
    /// rightU about 0.0244.
    /// </summary>
    private static void threepart(MeshCreator MCr, Material _mat, float leftWidth, float rightWidth)
    {
      int leftPx = 120;
      int rightPx = 25;
      float leftU = leftPx / (_mat.mainTexture.width * 1f);
      float rightU = rightPx / (_mat.mainTexture.width * 1f);
      Color[] colors = new Color[8];
      Vector3[] vertices = new Vector3[]
      {
      new Vector3(-0.5f, -0.5f),
      new Vector3(-0.5f + leftWidth, -0.5f),
      new Vector3(0.5f - rightWidth, -0.5f),
      new Vector3(0.5f, -0.5f),
      new Vector3(-0.5f, 0.5f),
      new Vector3(-0.5f + leftWidth, 0.5f),
      new Vector3(0.5f - rightWidth, 0.5f),
      new Vector3(0.5f, 0.5f)
      };
      int[] triangles = new int[]
      {
      0,
      5,
      1,
      0,
      4,
      5,
      1,
      6,
      2,
      1,
      5,
      6,
      2,
      7,
      3,
      2,
      6,
      7
      };
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x + leftU, 1f - Frect.yMax),
      new Vector2(Frect.xMax - rightU, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.x + leftU, 1f - Frect.y),
      new Vector2(Frect.xMax - rightU, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = vertices;
      MCr.Msf.mesh.triangles = triangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Same vertices and UVs as threepart; only the triangle winding is reversed, so the faces
    /// point the opposite way.
    /// </summary>
    private static void threepartMir(MeshCreator MCr, Material _mat, float leftWidth, float rightWidth)
    {
      int leftPx = 120;
      int rightPx = 25;
      float leftU = leftPx / (_mat.mainTexture.width * 1f);
      float rightU = rightPx / (_mat.mainTexture.width * 1f);
      Color[] colors = new Color[8];
      Vector3[] vertices = new Vector3[]
      {
      new Vector3(-0.5f, -0.5f),
      new Vector3(-0.5f + leftWidth, -0.5f),
      new Vector3(0.5f - rightWidth, -0.5f),
      new Vector3(0.5f, -0.5f),
      new Vector3(-0.5f, 0.5f),
      new Vector3(-0.5f + leftWidth, 0.5f),
      new Vector3(0.5f - rightWidth, 0.5f),
      new Vector3(0.5f, 0.5f)
      };
      int[] triangles = new int[]
      {
      0,
      1,
      5,
      0,
      5,
      4,
      1,
      2,
      6,
      1,
      6,
      5,
      2,
      3,
      7,
      2,
      7,
      6
      };
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x + leftU, 1f - Frect.yMax),
      new Vector2(Frect.xMax - rightU, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.x + leftU, 1f - Frect.y),
      new Vector2(Frect.xMax - rightU, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = vertices;
      MCr.Msf.mesh.triangles = triangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Frame of 5 columns by 4 rows of vertices forming 12 quads: corners keep a fixed border,
    /// edges stretch along one axis, and the left and right halves mirror each other about x = 0 as
    /// in RamkaHor. The border size comes from the screen when wd is 0 and from wd otherwise.
    /// </summary>
    private static void RamkaQuadr(MeshCreator MCr, float wd, GameObject GO, Material _mat)
    {
      int borderPx = 24;
      // Local border width for 24 pixels on a screen treated as 32 units wide; Screen.width / 32
      // is integer division. Example: width 960 gives 30, times lossyScale.x 5 gives 150, so
      // borderX = 24 / 150 = 0.16. The vertical border does the same with 20 units.
      float borderX = borderPx / (Screen.width / 32 * GO.transform.lossyScale.x);
      float borderY = borderPx / (Screen.height / 20 * GO.transform.lossyScale.y);
      // The same 24 pixels expressed as a fraction of the texture, for the UVs.
      float borderU = borderPx / (_mat.mainTexture.width * 1f);
      float borderV = borderPx / (_mat.mainTexture.height * 1f);
      Color[] colors = new Color[20];
      // An explicit wd sets the horizontal border and scales the vertical one by the ratio of the
      // world scales, so both come out the same world size. Example: wd 0.1, scale x 4 and y 2
      // give borderY 0.2, and 0.1 * 4 = 0.2 * 2 = 0.4.
      if (wd > 0f)
      {
        borderX = wd;
        borderY = wd * GO.transform.lossyScale.x / GO.transform.lossyScale.y;
      }
      Vector3[] vertices = new Vector3[]
      {
      new Vector3(-0.5f, -0.5f),
      new Vector3(-0.5f + borderX, -0.5f),
      new Vector3(0f, -0.5f),
      new Vector3(0.5f - borderX, -0.5f),
      new Vector3(0.5f, -0.5f),
      new Vector3(-0.5f, -0.5f + borderY),
      new Vector3(-0.5f + borderX, -0.5f + borderY),
      new Vector3(0f, -0.5f + borderY),
      new Vector3(0.5f - borderX, -0.5f + borderY),
      new Vector3(0.5f, -0.5f + borderY),
      new Vector3(-0.5f, 0.5f - borderY),
      new Vector3(-0.5f + borderX, 0.5f - borderY),
      new Vector3(0f, 0.5f - borderY),
      new Vector3(0.5f - borderX, 0.5f - borderY),
      new Vector3(0.5f, 0.5f - borderY),
      new Vector3(-0.5f, 0.5f),
      new Vector3(-0.5f + borderX, 0.5f),
      new Vector3(0f, 0.5f),
      new Vector3(0.5f - borderX, 0.5f),
      new Vector3(0.5f, 0.5f)
      };
      int[] triangles = new int[]
      {
      0,
      6,
      1,
      0,
      5,
      6,
      1,
      7,
      2,
      1,
      6,
      7,
      2,
      8,
      3,
      2,
      7,
      8,
      3,
      9,
      4,
      3,
      8,
      9,
      5,
      11,
      6,
      5,
      10,
      11,
      6,
      12,
      7,
      6,
      11,
      12,
      7,
      13,
      8,
      7,
      12,
      13,
      8,
      14,
      9,
      8,
      13,
      14,
      10,
      16,
      11,
      10,
      15,
      16,
      11,
      17,
      12,
      11,
      16,
      17,
      12,
      18,
      13,
      12,
      17,
      18,
      13,
      19,
      14,
      13,
      18,
      19
      };
      // Rows run bottom to top: row 0 at v = 1 - yMax, row 1 borderV above it, row 2 borderV below
      // 1 - y, row 3 at 1 - y. Columns repeat x, x + borderU, xMax, x + borderU, x.
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x + borderU, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x + borderU, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.yMax + borderV),
      new Vector2(Frect.x + borderU, 1f - Frect.yMax + borderV),
      new Vector2(Frect.xMax, 1f - Frect.yMax + borderV),
      new Vector2(Frect.x + borderU, 1f - Frect.yMax + borderV),
      new Vector2(Frect.x, 1f - Frect.yMax + borderV),
      new Vector2(Frect.x, 1f - Frect.y - borderV),
      new Vector2(Frect.x + borderU, 1f - Frect.y - borderV),
      new Vector2(Frect.xMax, 1f - Frect.y - borderV),
      new Vector2(Frect.x + borderU, 1f - Frect.y - borderV),
      new Vector2(Frect.x, 1f - Frect.y - borderV),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.x + borderU, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y),
      new Vector2(Frect.x + borderU, 1f - Frect.y),
      new Vector2(Frect.x, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = vertices;
      MCr.Msf.mesh.triangles = triangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Frame with a fixed 0.12 border on every side that samples the whole texture rather than
    /// Frect, using the same 0.12 margins in UV space.
    /// </summary>
    private static void Window(MeshCreator MCr)
    {
      float borderX = 0.12f;
      float borderY = 0.12f;
      Color[] colors = new Color[16];
      Vector3[] vertices = new Vector3[]
      {
      new Vector3(-0.5f, -0.5f),
      new Vector3(-0.5f + borderX, -0.5f),
      new Vector3(0.5f - borderX, -0.5f),
      new Vector3(0.5f, -0.5f),
      new Vector3(-0.5f, -0.5f + borderY),
      new Vector3(-0.5f + borderX, -0.5f + borderY),
      new Vector3(0.5f - borderX, -0.5f + borderY),
      new Vector3(0.5f, -0.5f + borderY),
      new Vector3(-0.5f, 0.5f - borderY),
      new Vector3(-0.5f + borderX, 0.5f - borderY),
      new Vector3(0.5f - borderX, 0.5f - borderY),
      new Vector3(0.5f, 0.5f - borderY),
      new Vector3(-0.5f, 0.5f),
      new Vector3(-0.5f + borderX, 0.5f),
      new Vector3(0.5f - borderX, 0.5f),
      new Vector3(0.5f, 0.5f)
      };
      // Eight quads: every cell of the 3 by 3 grid except the middle one (vertices 5, 6, 9, 10),
      // so the centre is left open.
      int[] triangles = new int[]
      {
      0,
      5,
      1,
      0,
      4,
      5,
      1,
      6,
      2,
      1,
      5,
      6,
      2,
      7,
      3,
      2,
      6,
      7,
      4,
      9,
      5,
      4,
      8,
      9,
      6,
      11,
      7,
      6,
      10,
      11,
      8,
      13,
      9,
      8,
      12,
      13,
      9,
      14,
      10,
      9,
      13,
      14,
      10,
      15,
      11,
      10,
      14,
      15
      };
      Vector2[] uv = new Vector2[]
      {
      new Vector2(0f, 0f),
      new Vector2(0f + borderX, 0f),
      new Vector2(1f - borderX, 0f),
      new Vector2(1f, 0f),
      new Vector2(0f, 0f + borderY),
      new Vector2(0f + borderX, 0f + borderY),
      new Vector2(1f - borderX, 0f + borderY),
      new Vector2(1f, 0f + borderY),
      new Vector2(0f, 1f - borderY),
      new Vector2(0f + borderX, 1f - borderY),
      new Vector2(1f - borderX, 1f - borderY),
      new Vector2(1f, 1f - borderY),
      new Vector2(0f, 1f),
      new Vector2(0f + borderX, 1f),
      new Vector2(1f - borderX, 1f),
      new Vector2(1f, 1f)
      };
      MCr.Msf.mesh.vertices = vertices;
      MCr.Msf.mesh.triangles = triangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Four quads around the centre of a 3 by 3 vertex grid. Columns map u to x, xMax, x and rows
    /// map v to the sprite's top, bottom, top, so each quadrant is the sprite mirrored about both
    /// centre lines; the top-left quad shows it upright.
    /// </summary>
    private static void Quadr(MeshCreator MCr)
    {
      Color[] colors = new Color[9];
      Vector3[] vertices = new Vector3[]
      {
      new Vector3(-0.5f, -0.5f),
      new Vector3(0f, -0.5f),
      new Vector3(0.5f, -0.5f),
      new Vector3(-0.5f, 0f),
      new Vector3(0f, 0f),
      new Vector3(0.5f, 0f),
      new Vector3(-0.5f, 0.5f),
      new Vector3(0f, 0.5f),
      new Vector3(0.5f, 0.5f)
      };
      int[] triangles = new int[]
      {
      0,
      1,
      4,
      0,
      4,
      3,
      1,
      2,
      5,
      1,
      5,
      4,
      3,
      4,
      7,
      3,
      7,
      6,
      4,
      5,
      8,
      4,
      8,
      7
      };
      Vector2[] uv = new Vector2[]
      {
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.xMax, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.yMax),
      new Vector2(Frect.x, 1f - Frect.y),
      new Vector2(Frect.xMax, 1f - Frect.y),
      new Vector2(Frect.x, 1f - Frect.y)
      };
      MCr.Msf.mesh.vertices = vertices;
      MCr.Msf.mesh.triangles = triangles;
      MCr.Msf.mesh.uv = uv;
      MCr.Msf.mesh.colors = colors;
      MCr._colors = colors;
    }

    /// <summary>
    /// Maps a character to a glyph index for FontWidth and FontPos. Size 1 puts a-z at 0-25, A-Z at
    /// 26-51 and 0-9 at 52-61; size 2 uses 106, 70 and 132 as bases; size 3 uses 143, 178 and 204.
    /// The switches then handle punctuation per size. Any other character, or any other size,
    /// returns 6. Example: 'C' at size 2 gives 2 + 70 = 72.
    /// </summary>
    private static int letterSelect(char ch, int size)
    {
			// Fallback for unmapped characters; spaces also land here, but Text gives them their
			// own width and UVs.
			int p = 6;
			if (size == 1)
			{
				if (ch >= 'a' && ch <= 'z')
				{
					p = ch - 'a';
				}
				if (ch >= 'A' && ch <= 'Z')
				{
					p = ch - 'A' + 26;
				}
				if (ch >= '0' && ch <= '9')
				{
					p = ch - '0' + 52;
				}
				
				
				switch (ch)
				{
					case '!':
						p = 63;
						break;
					case '?':
						p = 64;
						break;
					case '#':
						p = 68;
						break;
					case ':':
						p = 67;
						break;
					case '.':
						p = 65;
						break;
					case ',':
						p = 66;
						break;
					case '$':
						p = 214;
						break;
				}
			}
			if (size == 2)
			{	
				if (ch >= 'a' && ch <= 'z')
				{
					p = ch - 'a' + 106;
				}
				if (ch >= 'A' && ch <= 'Z')
				{
					p = ch - 'A' + 70;
				}
				if (ch >= '0' && ch <= '9')
				{
					p = ch - '0' + 132;
				}
				
				switch (ch)
				{

					case '!':
						p = 98;
						break;
					case '?':
						p = 99;
						break;
					case ':':
						p = 101;
						break;
					case '.':
						p = 103;
						break;
					case ',':
						p = 102;
						break;
					case '\'':
						p = 69;
						break;
					case '-':
						p = 104;
						break;
					case '%':
						p = 100;
						break;
					case '[':
						p = 97;
						break;
					case '#':
						p = 215;
						break;
				}
			}
			if (size == 3)
			{
				if (ch >= 'a' && ch <= 'z')
				{
					p = ch - 'a' + 143;
				}
				if (ch >= 'A' && ch <= 'Z')
				{
					p = ch - 'A' + 178;
				}
				if (ch >= '0' && ch <= '9')
				{
					p = ch - '0' + 204;
				}
			
				switch (ch)
				{	
					case '.':
						p = 169;
						break;
					case ',':
						p = 170;
						break;
					case '-':
						p = 174;
						break;
					case '|':
						p = 171;
						break;
					case '[':
						p = 177;
						break;
				}
			}
			 return p;
    }

    private static void Text(MeshCreator MCr, string text, int size, GameObject GO, Material _mat, EAlignText _Aligntext)
    {
			// Holds a start and an end x for each character, at entries 2i and 2i + 1.
			float[] letterOffset = new float[text.Length * 2];
			int glyph = 0;
			float x = 0f;
			
			// Base row height per size; the loops below still change it per character.
			if (size == 1)
			{FontHeight = 119f;}
			if (size == 2)
			{FontHeight = 64f;}
			if (size == 3)
			{FontHeight = 38f;}
			
			// First pass lays characters left to right and records each one's span. A width is the
			// glyph's pixel width over FontHeight, so its height fills the quad's one unit, times
			// localScale.y / localScale.x, so the glyph keeps its aspect ratio once the object is
			// stretched.
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				// '$' at size 1 and the apostrophe at size 2 use a different row height, so
				// FontHeight is reset before every character.
				if (c != '$' && size == 1)
				{
					FontHeight = 119f;
				}
				if (c == '$' && size == 1)
				{
					FontHeight = 62f;
				}
				if (c == '\'' && size == 2)
				{
					FontHeight = 119f;
				}
				if (c != '\'' && size == 2)
				{
					FontHeight = 64f;
				}
				letterOffset[i * 2] = x;
				glyph = letterSelect(c, size);
				// A space has a fixed width of 0.4 before the scale correction instead of a glyph
				// width.
				if (c == ' ')
				{
					x = 0.4f * GO.transform.localScale.y / GO.transform.localScale.x;
				}
				else
				{
					x = FontWidth[glyph] / FontHeight * GO.transform.localScale.y / GO.transform.localScale.x;
				}
				letterOffset[i * 2 + 1] = x + letterOffset[i * 2];
				x = letterOffset[i * 2 + 1];
				// Sizes 2 and 3 pull the next character 2 glyph pixels to the left. Example: size
				// 2, FontHeight 64, equal scales and a glyph 32 pixels wide: the first letter
				// spans 0 to 0.5 and the next starts at 0.5 - 2/64 = 0.46875.
				if (size == 3)
				{
					x += -2f / FontHeight * GO.transform.localScale.y / GO.transform.localScale.x;
				}
				if (size == 2)
				{
					x += -2f / FontHeight * GO.transform.localScale.y / GO.transform.localScale.x;
				}
			}
			Vector3[] vertices = new Vector3[text.Length * 4];
			Color[] colors = new Color[text.Length * 4];
			int[] triangles = new int[text.Length * 6];
			Vector2[] uv = new Vector2[text.Length * 4];

			// The last end offset is the total line width. With two letters from the example
			// above, ending at 0.96875, centre alignment subtracts 0.484375, so the line runs from
			// about -0.484 to 0.484.
			if (_Aligntext == EAlignText.center && text.Length > 0)
			{center = letterOffset[2 * text.Length - 1] / 2f;}
			
			if (_Aligntext == EAlignText.left)
			{center = 0f;}
			
			if (_Aligntext == EAlignText.right && text.Length > 0)
			{center = letterOffset[2 * text.Length - 1] ;}
			
			// Second pass: FontHeight is recomputed per character because the first pass left it
			// at the value for the last character, and the UV bottom edge depends on it.
			for (int j = 0; j < text.Length; j++)
			{
				char c = text[j];
				glyph = letterSelect(c, size);
				if (c == '\'' && size == 2)
				{
					FontHeight = 119f;
				}
				if (c != '\'' && size == 2)
				{
					FontHeight = 64f;
				}
				if (c != '$' && size == 1)
				{
					FontHeight = 119f;
				}
				if (c == '$' && size == 1)
				{
					FontHeight = 62f;
				}
				
				// Each glyph is a quad one unit tall, from y -0.5 to 0.5, shifted left by center.
				vertices[j * 4] = new Vector2(letterOffset[2 * j] - center, -0.5f);
				vertices[j * 4 + 1] = new Vector2(letterOffset[2 * j + 1] - center, -0.5f);
				vertices[j * 4 + 2] = new Vector2(letterOffset[2 * j] - center, 0.5f);
				vertices[j * 4 + 3] = new Vector2(letterOffset[2 * j + 1] - center, 0.5f);
				triangles[6 * j] = j * 4;
				triangles[6 * j + 1] = j * 4 + 3;
				triangles[6 * j + 2] = j * 4 + 1;
				triangles[6 * j + 3] = j * 4;
				triangles[6 * j + 4] = j * 4 + 2;
				triangles[6 * j + 5] = j * 4 + 3;
				float left;
				float top;
				float right;
				float bottom;
				// Glyph UVs come from its atlas pixel rectangle, flipped with 1 - y like Frect; a
				// space samples a fixed one-pixel area instead of a glyph.
				if (c != ' ')
				{
					left = FontPos[glyph].x / _mat.mainTexture.width ;
					top = FontPos[glyph].y / _mat.mainTexture.height ;
					right = (FontPos[glyph].x + FontWidth[glyph]) / _mat.mainTexture.width ;
					bottom = (FontPos[glyph].y + FontHeight) / _mat.mainTexture.height ;
				}
				else
				{
					left = 2f / _mat.mainTexture.width ;
					top = 170f / _mat.mainTexture.height ;
					right = 3f / _mat.mainTexture.width ;
					bottom = 171f / _mat.mainTexture.height ;
				}
				uv[j * 4] = new Vector2(left, 1f - bottom);
				uv[j * 4 + 1] = new Vector2(right, 1f - bottom);
				uv[j * 4 + 2] = new Vector2(left, 1f - top);
				uv[j * 4 + 3] = new Vector2(right, 1f - top);
			}
			MCr.Msf.mesh.vertices = vertices;
			MCr.Msf.mesh.triangles = triangles;
			MCr.Msf.mesh.uv = uv;
			MCr.Msf.mesh.colors = colors;
			MCr._colors = colors;
    }

    /// <summary>
    /// Same as the full overload with centre alignment.
    /// </summary>
    public static void SetMesh(string Parametr, GameObject GO, MeshCreator.Types _TypeMesh, Material _mat, bool _GrayColor)
    {
      SetMesh(Parametr, GO, _TypeMesh, _mat, _GrayColor, MeshCreator.EAlignText.center);
    }

    /// <summary>
    /// Component references from the latest SetMesh or ColorButtonAlpha call, shared by all
    /// instances.
    /// </summary>
    private static MeshCreator _thisCr;

    private static MeshFilter _thismsh;

    /// <summary>
    /// Resolves Parametr to a pixel rectangle, normalises it into Frect, then runs the builder for
    /// _TypeMesh on GO's mesh and tints it. GO must carry a MeshCreator and a MeshFilter, and _mat
    /// must have a mainTexture.
    /// </summary>
    public static void SetMesh(string Parametr, GameObject GO, MeshCreator.Types _TypeMesh, Material _mat, bool _GrayColor, MeshCreator.EAlignText _AlignText)
    {
			// Known names set coord in atlas pixels, relative to whichever texture _mat holds. An
			// unknown name leaves coord as it was; text types do not read it, since Text takes its
			// UVs from the glyph tables.
			switch(Parametr) 
				{
					case "timer_count_down@.png":
						coord.Set(926, 0, 94,156);
						break;
					case "explode":
						coord.Set(916,545, 111, 112);
						break;
					case "left_dynamites.png":
						coord.Set(805,913,210,112);
						break;
					case "popup_bonus_button.png":
						coord.Set(911,658,111,112);
						break;
					case "restart_button.png":
						coord.Set(795,658,111,112);
						break;
					case "popup_bonus_bu3tton.png":
						coord.Set(795,545,111,112);
						break;
					case "AddDynButtonEn.png":
						coord.Set(795,771,68,70);
						break;
					case "SkipLevelButtonEn.png":
						coord.Set(940,771,66,70);
						break;
					case "UpCondButtonEn.png":
						coord.Set(868,771,66,70);
						break;
					case "AddDynButtonDis.png":
						coord.Set(795,841,68,70);
						break;
					case "SkipLevelButtonDis.png":
						coord.Set(942,841,66,70);
						break;
					case "UpCondButtonDis.png":
						coord.Set(868,841,66,70);
						break;
					case "superbomb_ic.png":
						coord.Set(490, 430, 74, 71);
						break;
					case "StoreScene.png":
						coord.Set(890, 330,135, 110);
						break;
					case "circle":
						coord.Set(278, 323, 102, 101);
						break;
					case "options":
						coord.Set(981, 2, 40, 87);
						break;
					case "shop":
						coord.Set(400, 426, 81, 75);
						break;
					case "Ramka":
						coord.Set(2, 2, 30, 507);
						break;
					case "Number":
						coord.Set(139, 234, 32, 131);
						break;
					case "Arrow":
						coord.Set(568, 426, 42, 79);
						break;
					case "Title":
						coord.Set(37, 2, 170, 98);
						break;
					case "Line":
						coord.Set(139, 367, 22, 72);
						break;
					case "Key":
						coord.Set(290, 426, 110, 71);
						break;
					case "Bomb":
						coord.Set(491, 426, 75, 82);
						break;
					case "Map":
						coord.Set(918, 444, 97, 97);
						break;
					case "Ads_icon":
						coord.Set(929, 163, 92, 104);
						break;
					case "Coin":
						coord.Set(748, 421, 53, 56);
						break;
					case "Red":
						coord.Set(612, 421, 68, 68);
						break;
					case "rtop":
						coord.Set(90, 458, 200, 52);
						break;
					case "Check":
						coord.Set(36, 101, 131, 131);
						break;
					case "T10":
						coord.Set(294, 109, 378, 108);
						break;
					case "T11":
						coord.Set(878, 53, 134, 136);
						break;
					case "T12":
						coord.Set(297, 219, 436, 53);
						break;
					case "T13":
						coord.Set(576, 416, 97, 82);
						break;
					case "T20":
						coord.Set(294, 002, 428, 105);
						break;
					case "T21":
						coord.Set(853, 338, 57, 107);
						break;
					case "T22":
						coord.Set(2, 405, 572, 105);
						break;
					case "T23":
						coord.Set(675, 445, 118, 50);
						break;
					case "T24":
						coord.Set(912, 420, 107, 64);
						break;
					case "T30":
						coord.Set(2, 2, 290, 401);
						break;
					case "T31":
						coord.Set(795, 447, 111, 50);
						break;
					case "T32":
						coord.Set(912, 328, 88, 90);
						break;
					case "T33":
						coord.Set(724, 2, 275, 49);
						break;
					case "T34":
						coord.Set(734, 338, 117, 105);
						break;
					case "Superbombpng":
						coord.Set(850, 440, 88, 100);
						break;
					case "Bombpng":
						coord.Set(940, 445, 88, 90);
						break;
					case "Banner1":
						coord.Set(828, 424, 48, 68);
						break;
					case "Banner3":
						coord.Set(880, 425, 77, 68);
						break;
					case "Planetlist0":
				coord.Set(867, 1636, 410, 410);
				break;
						case "Planetlist1":
				coord.Set(38, 1636, 410, 410);
				break;
						case "Planetlist2":
				coord.Set(38, 1215, 410, 410);
				break;
						case "Planetlist3":
				coord.Set(454, 1636, 410, 410);
				break;
						// Whole texture.
						case "All":
				coord.Set(0, 0, _mat.mainTexture.width, _mat.mainTexture.height);
				break;
				}
				// For a name containing city_, the characters after the first five are parsed as
				// an index; only values below 37 replace coord.
				if (Parametr.IndexOf("city_") > -1)
				{
				int city = int.Parse(Parametr.Substring(5, Parametr.Length - 5));
				if (city < 37)
				{
				coord = City[city];
				}
				}
			
			// ramka ignores the name lookup and uses this fixed rectangle; Parametr is read as a
			// border width further down.
			if (_TypeMesh == MeshCreator.Types.ramka)
				{
				
				 coord.Set(2, 2, 30, 511);
				}
			
			// plistData takes its rectangle from ReadImages.LoadFrame, called with the name and 3.
			if (_TypeMesh == MeshCreator.Types.plistData)
			{
				Rect rect=ReadImages.LoadFrame(Parametr, 3);
				coord.x=rect.x;
				coord.y=rect.y;
				coord.z=rect.width;
				coord.w=rect.height;
			}
			
			
      // Cached statically and then stored on the component, so the static builders, which receive
      // only the MeshCreator, can reach the filter.
      MeshCreator._thisCr = GO.GetComponent<MeshCreator>();
      MeshCreator._thismsh = GO.GetComponent<MeshFilter>();
      MeshCreator._thisCr.Msf = MeshCreator._thismsh;
      // Clearing first drops the old triangles, so assigning a shorter vertex array does not leave
      // indices pointing past it; reading MeshFilter.mesh also gives the object its own mesh
      // instance rather than the shared asset.
      MeshCreator._thisCr.Msf.mesh.Clear();
      Pxrect.Set(coord.x, coord.y, coord.z, coord.w);
      // Example: coord (926, 0, 94, 156) on a 1024 by 1024 texture gives x about 0.904, y 0, width
      // about 0.092 and height about 0.152.
      MeshCreator.Frect.x = MeshCreator.Pxrect.x / (_mat.mainTexture.width * 1f);
      MeshCreator.Frect.y = MeshCreator.Pxrect.y / (_mat.mainTexture.height * 1f);
      MeshCreator.Frect.width = MeshCreator.Pxrect.width / (_mat.mainTexture.width * 1f);
      MeshCreator.Frect.height = MeshCreator.Pxrect.height / (_mat.mainTexture.height * 1f);
			// Each type reaches at most one builder, and Frect must already be set because most
			// builders read it.
			if (_TypeMesh == MeshCreator.Types.plistData)
			{
				MeshCreator.Easy(_thisCr);
			}
      if (_TypeMesh == MeshCreator.Types.Easy)
      {
				MeshCreator.Easy(_thisCr);
      }
      if (_TypeMesh == MeshCreator.Types.EasyMir)
      {
				MeshCreator.EasyMir(MeshCreator._thisCr);
      }
      if (_TypeMesh == MeshCreator.Types.hor)
      {
			MeshCreator.MirorHor(MeshCreator._thisCr);
      }
      if (_TypeMesh == MeshCreator.Types.textlarge)
      {
			MeshCreator.Text(MeshCreator._thisCr, Parametr, 1, GO, _mat, _AlignText);
      }
      if (_TypeMesh == MeshCreator.Types.textmedium)
      {
			MeshCreator.Text(MeshCreator._thisCr, Parametr, 2, GO, _mat, _AlignText);
      }
      if (_TypeMesh == MeshCreator.Types.textsmall)
      {
			MeshCreator.Text(MeshCreator._thisCr, Parametr, 3, GO, _mat, _AlignText);
      }
      if (_TypeMesh == MeshCreator.Types.textDigit)
      {
				Debug.Log("EEEERRRRRROOOOORRR!!!");
      }
      if (_TypeMesh == MeshCreator.Types.window)
      {
				MeshCreator.Window(MeshCreator._thisCr);
      }
      if (_TypeMesh == MeshCreator.Types.quad)
      {
				MeshCreator.Quadr(MeshCreator._thisCr);
      }
      if (_TypeMesh == MeshCreator.Types.three)
      {
				// An object named StoreMeshIco gets narrower caps.
				if (GO.name=="StoreMeshIco")
				{
					MeshCreator.threepart(MeshCreator._thisCr, _mat, 0.35f, 0.081f);
				}
				else
				{
					MeshCreator.threepart(MeshCreator._thisCr, _mat, 0.42f, 0.11f);
				}
      }
      if (_TypeMesh == MeshCreator.Types.threeMir)
      {
				MeshCreator.threepartMir(MeshCreator._thisCr, _mat, 0.42f, 0.11f);
      }
      if (_TypeMesh == MeshCreator.Types.ramka)
      {
			// A Parametr longer than four characters means a screen-based border (wd 0); a shorter
			// one must be a number in invariant format, such as 0.1, and becomes the border width.
			if (Parametr.Length > 4)
				{
				MeshCreator.RamkaQuadr(MeshCreator._thisCr, 0f, GO, _mat);
				}
			else
				{
				MeshCreator.RamkaQuadr(MeshCreator._thisCr, float.Parse(Parametr, CultureInfo.InvariantCulture), GO, _mat);
				}
      }
      if (_TypeMesh == MeshCreator.Types.ramkahor)
      {
			MeshCreator.RamkaHor(MeshCreator._thisCr, _mat);
      } 
      // Assigns the material on GO's renderer; the builders only read its texture size.
      GO.renderer.material = _mat;
      // Builders leave every vertex colour at (0, 0, 0, 0), so this tint is what replaces them:
      // gray when _GrayColor is set, white otherwise.
      if (_GrayColor)
      {
        MeshCreator.ColorButton(GO, Color.gray);
      }
      else
      {
        MeshCreator.ColorButton(GO, Color.white);
      }
    }


    /// <summary>
    /// Tints with _color, alpha included.
    /// </summary>
    public static void ColorButton(GameObject GO, Color _color)
    {
      MeshCreator.ColorButtonAlpha(GO, _color, false);
    }

    /// <summary>
    /// Recolours every vertex of GO. With nocolor the RGB stays the last colour stored in _Color
    /// and only the alpha comes from _color; otherwise _color is used whole.
    /// </summary>
    public static void ColorButtonAlpha(GameObject GO, Color _color, bool nocolor)
    {
      MeshCreator._thisCr = GO.GetComponent<MeshCreator>();

      // Objects without a MeshCreator take the else branch, which recolours whatever colour array
      // their mesh already has.
      if (MeshCreator._thisCr != null)
      {
					if(nocolor)
					{
						MeshCreator.TempColor = MeshCreator._thisCr._Color;
					}
					else
					{
				  MeshCreator.TempColor = _color;
					}
				MeshCreator.TempColor.a = _color.a;
				
				// _colors stays null until a builder has run on this component; until then nothing
				// changes, _Color included.
				if (MeshCreator._thisCr._colors != null)
				{
					int i1;
					i1 = 0;
					while (i1 < MeshCreator._thisCr._colors.Length)
					{
					MeshCreator._thisCr._colors[i1] = MeshCreator.TempColor;
					i1++;
					}
				 // Reassigning the array is what pushes the new colours to the mesh; editing
				 // _colors alone does not.
				 MeshCreator._thisCr.Msf.mesh.colors = MeshCreator._thisCr._colors;				
				MeshCreator._thisCr._Color = MeshCreator.TempColor;	
				}
      }
      else
      {
        // The new array takes the length of the mesh's current colours, so a mesh with no vertex
        // colours stays without them, and nocolor has no effect here.
        MeshCreator._thismsh = GO.GetComponent<MeshFilter>();
        Color[] colors = new Color[MeshCreator._thismsh.mesh.colors.Length];
        for (int i = 0; i < MeshCreator._thismsh.mesh.colors.Length; i++)
        {
          colors[i] = _color;
        }
        MeshCreator._thismsh.mesh.colors = colors;
      }
    }


			
    /// <summary>
    /// Unity calls Awake once when the object loads, before any Start, so meshes built from
    /// inspector fields exist before other scripts' Start methods run.
    /// </summary>
    private void Awake()
    {
      if (!Nostart)
      {
				SetMesh(NameObj, gameObject, TypeMesh, mat, GrayColor, AlignText);
      }
    }
		
  #endregion

}
