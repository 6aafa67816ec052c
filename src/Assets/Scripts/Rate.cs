/*
 * A rating panel that is shown at the place recorded in Awake and hidden at y 100; showing it also
 * turns button clicks off.
 */
using UnityEngine;

public class Rate : MonoBehaviour {
	public static Rate _this;
	Vector3 ShownPosition;

	void Awake () {
		_this = this;
		ShownPosition = transform.position;
		Hide();
	}

	public static void Show () {
		_this.transform.position = _this.ShownPosition;
		Buttonclick.enable = false;
	}

	public static void Hide () {
		_this.transform.position = new Vector3(0, 100, _this.ShownPosition.z);
	}
}
