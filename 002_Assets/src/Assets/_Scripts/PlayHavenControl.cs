using UnityEngine;

public class PlayHavenControl : MonoBehaviour {
	public static string currentplacement;

	public static void CallPlace (int n) {
		currentplacement = MenuManager._PlayHavPlace[n];
		PlayHavenManager.contentRequest(currentplacement);
	}
}
