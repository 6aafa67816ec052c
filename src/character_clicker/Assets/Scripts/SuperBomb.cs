using UnityEngine;

public class SuperBomb : MonoBehaviour {
	public static int BeamDamageCount;
	/// <summary>
	/// Holds up to 300 hit beams per blast.
	/// </summary>
	public static int[] BeamId = new int[300];
	public static Vector2[] Coord = new Vector2[300];
	public static Vector2[] Coord2 = new Vector2[300];

	// a beam whose centre line crosses the blast's circle, with the points where it enters and leaves it
	public static void BigBomb(GameObject beam, Vector2 centre, float radius)
	{
		Beam b = beam.GetComponent<Beam>();
		float along = b.Along(centre);
		Vector2 nearest = (Vector2)beam.transform.position + b.Axis * along;
		// The squared half chord. Radius 1.6 at 0.6 from the line gives sqrt(2.56 - 0.36) ≈ 1.48
		// each way.
		float half = radius * radius - (nearest - centre).sqrMagnitude;
		if (half <= 0) return;
		half = Mathf.Sqrt(half);
		// Skips a chord wholly past either end of the beam. Its ends may still reach beyond the
		// beam.
		if (along - half >= b.HalfLength || along + half <= -b.HalfLength) return;
		BeamId[BeamDamageCount] = b.ID;
		Coord[BeamDamageCount] = b.At(along - half);
		Coord2[BeamDamageCount] = b.At(along + half);
		BeamDamageCount++;
	}
}
