/*
 * Shows a text from Prefabs.AllertText for two seconds, counted down by frame time in Update.
 * Hiding zeroes the timer, so a hidden alert stays hidden.
 */
using UnityEngine;

public class Allert : MonoBehaviour {
	public static Allert _this;
	static float timer;
	static float ShowTime = 2f;

	void Awake () {
		_this = this;
	}

	public static void ViewAllert (int n) {
		_this.GetComponent<TextMesh>().text = Prefabs.AllertText[n];
		_this.renderer.enabled = true;
		timer = ShowTime;
	}

	public static void HideAllert () {
		_this.renderer.enabled = false;
		timer = 0;
	}

	public static void Restart () {
		HideAllert();
		_this.GetComponent<TextMesh>().text = "";
	}

	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) HideAllert();
		}
	}
}
