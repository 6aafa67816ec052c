/*
 * Pulses the object's scale around its starting size. The static Beat switches every Heart on or
 * off at once.
 */
using UnityEngine;

public class Heart : MonoBehaviour {

	public Vector3 v3 = new Vector3(1,1,1);
	public float ampl = 0.5F;
	public float speed = 10;
	bool flag = true;
	float x1;
	// Use this for initialization
	void Start () {
		v3 = gameObject.transform.localScale;
		// x1 is the rest width that all limits are relative to.
		x1 = v3.x;
	}
    static bool beating = true;
	
	public static void Beat(bool on)
	{
		beating = on;
	}
	// Update is called once per frame
	void Update () {
        if (beating)
        {
            // With ampl 0.5 and x1 1, a width below 0.5 starts growing and a width above 1 starts
            // shrinking.
            if (v3.x < ampl * x1) flag = false;
            if (v3.x > x1) flag = true;
            if (flag)
            {
                // Shrinking stops if the next step would fall to half the rest width. x and y
                // change by the same amount, not in proportion.
                if (v3.x - speed * Time.deltaTime > 0.5F * x1)
                {
                    v3.y -= speed * Time.deltaTime;
                    v3.x -= speed * Time.deltaTime;
                }
                else
                {
                    flag = false;
                }

            }
            else
            {
                // Growth is capped at 1.5 times the rest width; at the cap the size holds until
                // flag changes.
                if (v3.x + speed * Time.deltaTime < 1.5F * x1)
                {
                    v3.y += speed * Time.deltaTime;
                    v3.x += speed * Time.deltaTime;
                }

            }
            gameObject.transform.localScale = v3;
        }

	}
}
