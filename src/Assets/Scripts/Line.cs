/*
 * Acts as a volume slider: while the primary button is held over this object's rectangle, the
 * pointer's x is turned into a level from 0 to 20 and passed to the parent Volume.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
	
	public Volume Vol;
	
	public int VolumeAtFinger(GameObject GO)
	{
		// The rectangle assumes the object's scale equals its world size, centred on its position.
		Rect r1 = new Rect(gameObject.transform.position.x - gameObject.transform.localScale.x / 2, gameObject.transform.position.y - gameObject.transform.localScale.y / 2, gameObject.transform.localScale.x, gameObject.transform.localScale.y);
		if (Input.GetButton("Fire1"))
		{
			Vector3 target = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
			Vector2 V2 = new Vector2(target.x, target.y);
			// Example with width 4 at x 0: the left edge (-2) gives 0, the centre gives |(0 - 2) /
			// 4| = 0.5, so 10, and the right edge gives 20.
			if (r1.Contains(V2) ) { return (int)((1-Mathf.Abs((target.x - gameObject.transform.position.x-gameObject.transform.localScale.x/2) / gameObject.transform.localScale.x)) * 20); }else return -100;
		}
		return -100;
	}
	
	void Update()
	{
		// A result of -100 means no touch on the line; the level is computed twice per frame.
		if (VolumeAtFinger(this.gameObject)>-90) { Vol = gameObject.transform.parent.gameObject.GetComponent<Volume>(); Vol.Set(VolumeAtFinger(this.gameObject));}
	}
}
