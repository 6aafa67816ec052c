/*
 * Dynamite on a beam: Property snaps it to the beam's centre line and registers it in allBombs
 * under its number, and CreateSign shows a plus or minus sign or hides it.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	public BombID _bomb;
	public int currentIDBeam;
	public int _BombNumber;
	public GameObject Sign;

	// on the beam's centre line, at the point nearest to the position
	public void Property(Vector3 position, int beam, int number)
	{
		// At clamps to the beam's ends, so a position past an end lands on that end.
		Vector2 at = GameManager._beams[beam].At(GameManager._beams[beam].Along(position));
		transform.position = new Vector3(at.x, at.y, position.z);
		currentIDBeam = beam;
		_BombNumber = number;
		GameManager.allBombs[number] = this;
	}

	public void CreateSign(_Sign sign)
	{
		Sign.renderer.enabled = sign != _Sign._Destroy;
		// Plus and minus pick textures 0 and 1.
		if (sign != _Sign._Destroy) Sign.renderer.material.mainTexture = Prefabs._PlusMinus[(int)sign];
	}
}
