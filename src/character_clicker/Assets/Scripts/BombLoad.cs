using UnityEngine;

public class BombLoad : MonoBehaviour {
	/// <summary>
	/// Room for 100 bombs; saving more than 100 live bombs would throw.
	/// </summary>
	static BombID[] Types = new BombID[100];
	static int[] Beams = new int[100];
	static Vector3[] Positions = new Vector3[100];
	static int count = 0;
	static string level;

	// the level that the bombs are saved on and put back on
	static string Current () {
		return MenuManager.EarthMoon + " " + GameManager._currentLocation + " " + GameManager._currentLevel;
	}

	public static void SaveBombsLevels () {
		count = 0;
		level = Current();
		foreach (Bomb bomb in GameManager.allBombs)
			if (bomb) {
				Types[count] = bomb._bomb;
				Beams[count] = bomb.currentIDBeam;
				Positions[count] = bomb.transform.position;
				count++;
			}
	}

	// the same bombs on the rebuilt level, taken from the stock as a placement takes them; another level starts with none
	public static void _BombLoad () {
		// The counters are shown first; each bomb put back lowers them through DeleteBombsNumber.
		Digits.leftint = BombManager.TotalSuperBombs;
		Digits.rightint = BombManager.TotalStandartBombs;
		// A save from another location or level is dropped and never put back here.
		if (level != Current()) count = 0;
		for (int i = 0; i < count; i++) {
			int stock = Types[i] == BombID.Standart ? BombManager.TotalStandartBombs : BombManager.TotalSuperBombs;
			// A bomb is skipped when its type's stock is empty or its beam is gone, since a
			// destroyed beam tests false.
			if (stock == 0 || !GameManager._beams[Beams[i]]) continue;
			Bomb bomb = (Bomb)Instantiate(Prefabs._Bomb[(int)Types[i]]);
			// Slots come from the running BombNumber, in loading order.
			bomb.Property(Positions[i], Beams[i], BombManager.BombNumber);
			bomb.CreateSign(_Sign._Destroy);
			BombManager.PlusBombNumber();
			BombManager.DeleteBombsNumber((int)Types[i]);
		}
	}

	public static void ResetAll () {
		count = 0;
	}
}
