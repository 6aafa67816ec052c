/*
 * Handles the city choice on a planet screen. A tap released on a city makes it active, hides the
 * block and moves the marker there, setting TargetPos and the Moved flags for other code to read.
 * SetCity tints unlocked cities white and locked ones gray, then reapplies any selection;
 * Activecity starts at -2 so nothing moves before a tap. Unlock flags hold ten cities per planet.
 */
using UnityEngine;

public class Planet : MonoBehaviour {
	public GameObject[] Cities = new GameObject[10];
	public GameObject[] Cities2 = new GameObject[10];
	public MeshFilter[] Cities2Mesh = new MeshFilter[10];
	public int Activecity = -2;
	public bool Moved;
	public bool CityMoved;
	public Vector2 TargetPos;
	public GameObject Block;
	public Buttonclick Play;

	void Update () {
		if (!Buttonclick.enable) return;
		for (int i = 0; i < Cities.Length; i++)
			if (Cities[i] && ButtonClass.ButtonUp(Cities[i])) {
				Activecity = i;
				MoveTo(MenuManager.EarthMoon);
			}
	}

	public void SetCity (int planet) {
		for (int i = 0; i < Cities2.Length; i++)
			if (Cities2[i]) MeshCreator.ColorButton(Cities2[i], MenuManager.citiesActive[i + (planet - 1) * 10] ? Color.white : Color.gray);
		if (Activecity > -1) MoveTo(planet);
	}

	// the marker goes to the chosen city; its levels open only while it is unlocked
	void MoveTo (int planet) {
		DelBlock();
		MenuManager.Level = Activecity;
		TargetPos = Cities[Activecity].transform.position;
		Moved = true;
		CityMoved = true;
		// Play is switched off while the chosen city is locked.
		Play.OFF = !MenuManager.citiesActive[Activecity + (planet - 1) * 10];
	}

	public void SetBlock (int city) {
		Block.SetActiveRecursively(true);
		Block.transform.position = new Vector3(Cities[city].transform.position.x, Cities[city].transform.position.y, Block.transform.position.z);
	}

	public void DelBlock () {
		Block.SetActiveRecursively(false);
	}
}
