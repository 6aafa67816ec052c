/*
 * A popup showing an unlocked planet or location picture. Awake records its shown place and moves
 * it 30 units up, and Show writes the picture's mesh and brings it back.
 */
using UnityEngine;

public class Unlock : MonoBehaviour {
	public static Unlock _this;
	public GameObject Picture;
	Vector3 ShownPosition;

	void Awake () {
		_this = this;
		ShownPosition = transform.position;
		DelImmediately();
	}

	public static void UnlockEarth () { Show("Planetlist0"); }

	public static void UnlockMoon () { Show("Planetlist1"); }

	// the location that the finished one opens
	public static void UnlockLevel (int location) {
		// The picture name has ten locations per planet; the moon's location 3 gives "city_13".
		Show("city_" + (MenuManager.FindNextLocation() + (MenuManager.EarthMoon - 1) * 10));
	}

	static void Show (string picture) {
		MeshCreator.SetMesh(picture, _this.Picture, MeshCreator.Types.Easy, Prefabs._GamePlayMaterials[5], false);
		_this.transform.position = _this.ShownPosition;
	}

	public static void DelImmediately () {
		_this.transform.position = new Vector3(_this.ShownPosition.x, _this.ShownPosition.y + 30f, _this.ShownPosition.z);
	}
}
