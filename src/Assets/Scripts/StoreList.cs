/*
 * Shows the coin and super-bomb counts as large text meshes and steps the store's list one item at
 * a time.
 */
using UnityEngine;

public class StoreList : MonoBehaviour {
	public GameObject MoneyDigits;
	public GameObject BombDigits;
	public List List;

	public void UpdateDigits () {
		MeshCreator.SetMesh(MenuManager.Money.ToString() + '$', MoneyDigits, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.left);
		MeshCreator.SetMesh(MenuManager.Superbomb.ToString(), BombDigits, MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5], false, MeshCreator.EAlignText.right);
	}

	// one item on, and back to the first after the last
	public void Next () {
		// TargPos cycles through 1 to 5: 3 becomes 4, and 5 becomes 1.
		List.TargPos = List.TargPos % 5 + 1;
		Vector3 at = List.Scroollist.position;
		// Each item is 13.5 units wide: item 2 sits at x 0 and item 3 at -13.5.
		List.Scroollist.position = new Vector3((2 - List.TargPos) * 13.5f, at.y, at.z);
	}
}
