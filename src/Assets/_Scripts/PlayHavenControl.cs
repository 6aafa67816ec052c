/*
 * Asks PlayHaven for the placement named at the given index, keeping that name in
 * currentplacement.
 */
using UnityEngine;

public class PlayHavenControl : MonoBehaviour {
	public static string currentplacement;

	public static void CallPlace (int placement) {
		currentplacement = MenuManager.PlayHavenPlacements[placement];
		PlayHavenManager.contentRequest(currentplacement);
	}
}
