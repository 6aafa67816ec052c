/*
 * Makes this city fully transparent at start, then registers it in the parent Planet's Cities
 * array at index ID.
 */
using UnityEngine;

public class Define_City : MonoBehaviour {
	public int ID;
	Planet Pl;

	void Start () {
		Color color = new Color(1, 1, 1, 0);
		MeshCreator.ColorButton(gameObject, color);
		Pl = gameObject.transform.parent.GetComponent<Planet>();
		Pl.Cities[ID] = gameObject;
	}

}
