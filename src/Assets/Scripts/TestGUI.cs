/*
 * Logs a line when the test button is pressed.
 */
using UnityEngine;

public class TestGUI : MonoBehaviour {
	public static void TestButtonPressed () {
		Debug.Log("Test button pressed");
	}
}
