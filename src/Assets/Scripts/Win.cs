/*
 * The level's result panel. ShowWinMes writes the title, level, score and coins with each object's
 * own mesh type. Show and Hide only set a flag, and Update eases the panel toward its recorded
 * place or 30 units above it. Awake records that place and hides the panel at once.
 */
using UnityEngine;

public class Win : MonoBehaviour {
	public static Win _this;
	public static bool firstpress;
	public GameObject Title;
	public GameObject LevelText;
	public GameObject ScoreText;
	public GameObject CoinsText;
	Vector3 ShownPosition;
	static bool shown;

	void Awake () {
		_this = this;
		ShownPosition = transform.position;
		DelImmediately();
	}

	static Vector3 Away {
		get { return new Vector3(_this.ShownPosition.x, _this.ShownPosition.y + 30f, _this.ShownPosition.z); }
	}

	public static void Show () {
		firstpress = true;
		shown = true;
	}

	public static void ShowWinMes (bool win, int level, int score, int coins) {
		// The button at index 2 is active only after a win.
		Prefabs._Buttons[2].active = win;
		Write(win ? "Level complete!" : "Level failed", _this.Title);
		Write("Level " + level, _this.LevelText);
		Write(score.ToString(), _this.ScoreText);
		Write(coins.ToString() + '$', _this.CoinsText);
	}

	public static void NoConnect () {
		Write("No connection", _this.Title);
	}

	static void Write (string text, GameObject GO) {
		MeshCreator.SetMesh(text, GO, GO.GetComponent<MeshCreator>().TypeMesh, Prefabs._GamePlayMaterials[5], false);
	}

	public static void Hide () {
		shown = false;
	}

	public static void DelImmediately () {
		shown = false;
		_this.transform.position = Away;
	}

	// slides in and out whatever the time scale: the level stops it when it ends
	void Update () {
		// Each frame closes 30% of the gap, so 30 units away leaves 21 after one frame.
		transform.position = Vector3.Lerp(transform.position, shown ? ShownPosition : Away, 0.3f);
	}
}
