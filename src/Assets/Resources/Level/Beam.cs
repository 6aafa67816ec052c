/*
 * A beam of a level: BeamProperty places it, gives it its material and registers it in
 * GameManager._beams under its ID. Axis, Along and At measure points along the beam's centre line.
 * The two damage methods turn a blast into a span of that line, and Cut destroys the beam after
 * asking Level.CreateBeam for up to two remaining pieces. Each piece is handed a free slot in
 * _beams, the blast position and the bomb number, so BeamProperty can give it an outward impulse.
 */
using UnityEngine;

public class Beam : MonoBehaviour {
	public int ID;
	public string _Material;
	public GameObject touchZone;
	public Vector4 impulse;
	static float Push = 45f;
	static float ShortestPiece = 0.3f;

	public void BeamProperty(int EarthMoon, int ID, string _material, float _angle, float _width, float _height, float startX, float startY, Vector3 BombPos, int BombIDoverNew)
	{
		this.ID = ID;
		_Material = _material;
		transform.parent = Prefabs.AllBeams;
		transform.position = new Vector3(startX, startY, 0);
		transform.eulerAngles = new Vector3(0, 0, _angle * Mathf.Rad2Deg);
		transform.localScale = new Vector3(_width, _height, 1);
		touchZone.transform.eulerAngles = transform.eulerAngles;
		touchZone.GetComponent<TouchBeamZone>().IDofBeam = ID;
		// There are two materials per planet, so the index is (EarthMoon-1)*2 plus the name's
		// place in nameMaterial; for example, planet 2 with the second name gives 3.
		renderer.material = Prefabs._GamePlayMaterials[(EarthMoon - 1) * 2 + System.Array.IndexOf(Prefabs.nameMaterial, _material)];
		GameManager._beams[ID] = this;
		if (BombIDoverNew > -1)
		{
			Vector2 away = transform.position - BombPos;
			// The length is clamped to at least 0.01 so a piece centred on the bomb does not
			// divide by zero, and the direction is scaled to Push; a piece 2 units right of the
			// bomb gets (45, 0).
			away = away / Mathf.Max(away.magnitude, 0.01f) * Push;
			// The push is packed into x and y and the blast point into z and w.
			impulse = new Vector4(away.x, away.y, BombPos.x, BombPos.y);
		}
	}

	// along the beam's centre line: its direction, and the distance of a point from its centre
	public Vector2 Axis
	{
		// The rotation turns local up (0,1) into (-sin, cos), so the beam's length runs along its
		// local y, the same axis HalfLength reads; at 90° the axis is (-1, 0).
		get { return new Vector2(-Mathf.Sin(transform.eulerAngles.z * Mathf.Deg2Rad), Mathf.Cos(transform.eulerAngles.z * Mathf.Deg2Rad)); }
	}

	public float HalfLength
	{
		get { return transform.lossyScale.y / 2; }
	}

	public float Along(Vector2 point)
	{
		// This is a signed projection: positive toward Axis and 0 at the centre.
		return Vector2.Dot(point - (Vector2)transform.position, Axis);
	}

	public Vector2 At(float along)
	{
		// Clamping puts a distance past either end at that end, so with HalfLength 1, an along of
		// 1.5 gives the top end.
		return (Vector2)transform.position + Axis * Mathf.Clamp(along, -HalfLength, HalfLength);
	}

	public void DamageStandart(int ID, Bomb bomb)
	{
		float along = Along(bomb.transform.position);
		// The removed span is as wide as the bomb's x scale and centred on it; a bomb at 0 that is
		// 0.4 wide removes -0.2 to 0.2.
		Cut(along - bomb.transform.lossyScale.x / 2, along + bomb.transform.lossyScale.x / 2, bomb.transform.position, bomb._BombNumber);
	}

	public void DamageSuper(int ID, Vector2 from, Vector2 to)
	{
		float a = Along(from), b = Along(to);
		// The endpoints may come in either order, and the blast is placed at their midpoint.
		Cut(Mathf.Min(a, b), Mathf.Max(a, b), (from + to) / 2, ID);
	}

	// the part between the two distances goes, the rest stays as up to two pieces
	void Cut(float from, float to, Vector3 blast, int bomb)
	{
		// Unity's Destroy takes effect later, so this beam stays alive while the pieces are made,
		// and Piece's slot search passes over its own slot.
		Piece(-HalfLength, from, blast, bomb);
		Piece(to, HalfLength, blast, bomb);
		Destroy(gameObject);
	}

	void Piece(float from, float to, Vector3 blast, int bomb)
	{
		from = Mathf.Max(from, -HalfLength);
		to = Mathf.Min(to, HalfLength);
		// Remainders shorter than 0.3 are dropped; a cut ending 0.2 from an end leaves nothing on
		// that side.
		if (to - from < ShortestPiece) return;
		int free = 0;
		while (GameManager._beams[free]) free++;
		Vector2 centre = At((from + to) / 2);
		// The piece keeps the width and angle (converted back to radians) and is as long as the
		// span it keeps.
		Level.CreateBeam(MenuManager.EarthMoon, free, _Material, transform.eulerAngles.z * Mathf.Deg2Rad, transform.lossyScale.x, to - from, centre.x, centre.y, blast, bomb);
	}

	// a red line at -1000 is off; the level's x is mirrored
	public bool RedZone(float left, float right)
	{
		Bounds b = collider.bounds;
		// With the left line at 5, a beam whose bounds reach x 6 touches it.
		return (left != -1000 && b.max.x > left) || (right != -1000 && b.min.x < right);
	}
}
