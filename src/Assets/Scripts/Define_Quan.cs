/*
 * Uses Awake so the element is added to its Volume, found by the parent's name, before any Start
 * runs.
 */
using UnityEngine;

public class Define_Quan : MonoBehaviour {
	public int ID;
	public Volume Vol;

	void Awake () {
		Vol = GameObject.Find(gameObject.transform.parent.name).GetComponent<Volume>();
		Vol.AddElement(ID, gameObject);
	}
}
