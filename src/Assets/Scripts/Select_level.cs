/*
 * Up to 16 level-number buttons are registered by index. Choosing one stores it in
 * MenuManager.NLevel and tints it amber, with all the others white.
 */
using UnityEngine;

public class Select_level : MonoBehaviour {
	public int ActiveNumber;
	public int flag;
	public GameObject Preview;
	GameObject[] Numbers = new GameObject[16];
	static Color Highlight = new Color(1f, 0.8f, 0f, 1f);

	public void AddElement (int number, GameObject element) {
		Numbers[number] = element;
	}

	public void SetActiveNumber (int n) {
		ActiveNumber = n;
		MenuManager.NLevel = n;
		for (int i = 0; i < Numbers.Length; i++)
			if (Numbers[i]) MeshCreator.ColorButton(Numbers[i], i == n ? Highlight : Color.white);
	}

	public void PrepareTexturePreview () {
		// Textures hold ten locations per planet, shifted by one: planet 1, location 0 reads
		// texture 1.
		Preview.renderer.material.mainTexture = Prefabs._TextCities[(MenuManager.EarthMoon - 1) * 10 + MenuManager.Level + 1];
	}
}
