using UnityEngine;

public class DefineID : MonoBehaviour {

	public int ID;
	public GameObject ForInGO;
	public MeshFilter[] MshF = new MeshFilter[100];
	public MenuManager MenuManager;
	int tempT = 0;

	// Use this for initialization
	void Start () {

		MenuManager = gameObject.transform.parent.GetComponent<MenuManager>();
		MenuManager.AddElement(ID, gameObject);
		tempT = 0;
		Fade(gameObject, 0);
	}

	public void Fade(GameObject GO, float inc)
	{
		if (GO.transform.childCount>0)
		{
			foreach (Transform child in GO.transform) { Fade(child.gameObject, inc); }
		}
		else if ((GO.renderer) && (GO.name.IndexOf("Mesh")>-1))
		{
			tempT++;
			MshF[tempT] = GO.GetComponent<MeshFilter>();		
		}

	}

}
