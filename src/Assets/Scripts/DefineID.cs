/*
 * Registers its object with the parent MenuManager under ID, and gathers the MeshFilters of leaf
 * descendants whose names contain "Mesh".
 */
using UnityEngine;

public class DefineID : MonoBehaviour {

	public int ID;
	public GameObject ForInGO;
	/// <summary>
	/// Filled from index 1 upward, because meshCount is raised before each store; room for 99
	/// meshes.
	/// </summary>
	public MeshFilter[] MshF = new MeshFilter[100];
	public MenuManager MenuManager;
	int meshCount = 0;

	// Use this for initialization
	void Start () {

		MenuManager = gameObject.transform.parent.GetComponent<MenuManager>();
		MenuManager.AddElement(ID, gameObject);
		meshCount = 0;
		CollectMeshes(gameObject, 0);
	}

	/// <summary>
	/// Only leaves are stored: an object with children is never stored itself, even if its name
	/// matches. inc is passed down unchanged.
	/// </summary>
	public void CollectMeshes(GameObject GO, float inc)
	{
		if (GO.transform.childCount>0)
		{
			foreach (Transform child in GO.transform) { CollectMeshes(child.gameObject, inc); }
		}
		else if ((GO.renderer) && (GO.name.IndexOf("Mesh")>-1))
		{
			meshCount++;
			MshF[meshCount] = GO.GetComponent<MeshFilter>();		
		}

	}

}
