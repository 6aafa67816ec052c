/*
 * Drives a vibration on/off toggle whose setting lives in PlayerPrefs "OnVibra" as 1 or 0.
 * OnOffVibra writes it, and Update eases the selector toward the matching marker by deltaTime×10
 * of the gap each frame.
 */
using UnityEngine;

public class Vibration : MonoBehaviour {
	public static bool OnVibra;

	public GameObject on_off_select;
	public Vector3 OnPosition;
	public Vector3 OffPosition;
	public GameObject On;
	public GameObject Off;

	public void Awake() {
		// Destroy is deferred, so the rest of Awake still runs on unsupported devices.
		if(!SystemInfo.supportsVibration) {
			Destroy(this);
			Destroy(gameObject);
		}
		OnPosition = On.transform.position;
		OffPosition = Off.transform.position;
		onActive();
	}

	public void onActive() {
		// A missing key reads as 0, so vibration starts off.
		OnVibra = PlayerPrefs.GetInt("OnVibra") == 1;
	}

	private void Update () {
		if(OnVibra)
			on_off_select.transform.position = Vector3.Lerp(on_off_select.transform.position,OnPosition,Time.deltaTime*10f);
		else
			on_off_select.transform.position = Vector3.Lerp(on_off_select.transform.position,OffPosition,Time.deltaTime*10f);
	}

	public static void OnOffVibra(bool on) {
		OnVibra = on;
		if(OnVibra)
			PlayerPrefs.SetInt("OnVibra",1);
		else
			PlayerPrefs.SetInt("OnVibra",0);
	}
}
