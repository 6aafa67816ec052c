/*
 * One volume bar for music or sound: Less and More step the level by one within 0 to 20, and the
 * music level also sets the main camera's audio volume.
 */
using UnityEngine;

public class Volume : MonoBehaviour {
	public bool Music;
	GameObject[] Quanta = new GameObject[20];

	public void AddElement (int ID, GameObject element) {
		Quanta[ID] = element;
	}

	int Level {
		get { return Music ? MenuManager.MusicLevel : MenuManager.SoundLevel; }
	}

	public void Set (int n) {
		// Clamping keeps the level within 0 to 20.
		n = Mathf.RoundToInt(Mathf.Clamp(n, 0, 20));
		if (Music) {
			MenuManager.MusicLevel = n;
			// A level of 10 gives a volume of 0.5.
			Camera.main.GetComponent<AudioSource>().volume = n / 20f;
		}
		else MenuManager.SoundLevel = n;
	}

	public void Less () { Set(Level - 1); }

	public void More () { Set(Level + 1); }

	// the quanta below the level show
	void Update () {
		for (int i = 0; i < Quanta.Length; i++)
			if (Quanta[i]) Quanta[i].renderer.enabled = i < Level;
	}
}
