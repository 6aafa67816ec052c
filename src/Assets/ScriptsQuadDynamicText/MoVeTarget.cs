/*
 * Moves the object in the XY plane toward its parent Planet's TargetPos while Pl.Moved is set.
 * Per-axis steps make both axes arrive together. On arrival it snaps to the target and clears the
 * planet's move flags.
 */
using UnityEngine;

public class MoVeTarget : MonoBehaviour {
	private float steps;
	Vector3 v3 = new Vector3(-15.25F, 18.6F, -48.15F);
	private Vector2 V2speed;
	private Vector2 toTarget;
	public int i;
	public static float maxspeed = 50f;
	private Vector2 v2;
	public Planet Pl;
	public static bool city;
	
	void Awake(){ Pl = GameObject.Find(gameObject.transform.parent.name).GetComponent<Planet>(); 
			}
	 void Update(){
	
		if(Pl.Moved){
			i = 0;
			v3 = gameObject.transform.position;
			v2.x = v3.x; 
			v2.y = v3.y;
			toTarget = Pl.TargetPos - v2;
			// Distance 10 at maxspeed 50 and dt 0.02 gives 10 steps, so each axis moves a tenth of
			// its gap per frame.
			steps = toTarget.magnitude/(maxspeed*Time.deltaTime);
			V2speed.x = Mathf.Abs((Pl.TargetPos.x - v2.x)/steps);
			V2speed.y = Mathf.Abs((Pl.TargetPos.y - v2.y)/steps);
		if(Pl.TargetPos.x > v3.x + V2speed.x/2f) v3.x = v3.x + V2speed.x;
		else {i = i + 1;
		}
		
		if(Pl.TargetPos.x < v3.x - V2speed.x/2f)v3.x = v3.x - V2speed.x;
		else {i = i + 1;
		}

		if(Pl.TargetPos.y > v3.y + V2speed.y/2f) v3.y = v3.y + V2speed.y;
		else {i = i + 1;
		}

		if(Pl.TargetPos.y < v3.y - V2speed.y/2f)v3.y = v3.y - V2speed.y;
		else {i = i + 1;
		}

		// Four means both axes are within half a step of the target.
		if(i == 4){
			Pl.Moved = false;
			Pl.CityMoved = false;
			v3.x = Pl.TargetPos.x;
			v3.y = Pl.TargetPos.y;
			if(Pl.Activecity > -1)
			if(!MenuManager.citiesActive[Pl.Activecity + (MenuManager.EarthMoon - 1)*10]) Pl.SetBlock(Pl.Activecity);
			}
		
		gameObject.transform.position = v3;
		}
		}
}
