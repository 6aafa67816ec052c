/*
 * Registers this object and its MeshFilter in the parent Planet's Cities2 and Cities2Mesh arrays
 * at slot ID.
 */
using UnityEngine;

public class Define_City2 : MonoBehaviour {
	public int ID;
	Planet Pl;

	void Start () {
		Pl = gameObject.transform.parent.GetComponent<Planet>();
		Pl.Cities2[ID] = gameObject;
		Pl.Cities2Mesh[ID] = gameObject.GetComponent<MeshFilter>();
	}

}
