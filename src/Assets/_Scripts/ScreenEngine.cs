/*
 * Turns raw touches into a one-finger pan or a two-finger pinch on the world camera, and hit-tests
 * touches against beams and buttons. CheckCollisionFinger, called with each button, reads
 * Input.touches and fills the shared static countf, touchposition and worldcameratouch. Update
 * then reads them each frame to pick the gesture state and call Moving or Zoom. Restart must run
 * first so the main camera's view corners exist as pan and zoom limits. Gesture baselines are
 * statics that Update clears whenever no finger is down.
 */
using UnityEngine;

public class ScreenEngine : MonoBehaviour {
	/// <summary>
	/// Set in Awake; DeactiveMouse reads through it, so reading that property before Awake throws.
	/// </summary>
	public static ScreenEngine _this;
	
	public bool _DeactiveMouse;
	public bool menuScene;
	/// <summary>
	/// Active touch count from CheckCollisionFinger, at most 3. Update treats 1 as a drag, 2 as a
	/// pinch, and anything above 2 by resetting to 0.
	/// </summary>
	public static int countf;
	public static Vector2 currentIDposition;
	public static Vector2 oldIDposition;
	/// <summary>
	/// Touch points in main-camera world space, slot i for the i-th counted finger. Slot 0 is
	/// parked at (-10,-10,0) when nothing is down, and slots above countf at (100,100,100).
	/// </summary>
	public static Vector3[] touchposition = new Vector3[4];
	/// <summary>
	/// The same touches projected through the world camera, used for beam picking and the pinch
	/// midpoint.
	/// </summary>
	public static Vector2[] worldcameratouch = new Vector2[4];
	
	/// <summary>
	/// _null, Moving or Zooming; Update sets it, and Moving is only called while it is Moving.
	/// </summary>
	public static StateScreenEngine _currentState = StateScreenEngine._null;

	public static bool touchingbeams;
	/// <summary>
	/// Frames of a single-finger touch so far in which beams were hit-tested; testing stops after
	/// 10, and the count is zeroed on release.
	/// </summary>
	public static int CheckFirstTouch;
	/// <summary>
	/// True while no button has claimed the touch. It makes CheckCollisionBeam cast along the
	/// touches through the world camera instead of from the mouse position through the main camera.
	/// </summary>
	public static bool workingOnBackStage = false;
	public static bool reset;

	private Vector2 distanceFinger;
	public static bool firstTouchOnBeam;
	public static int CreateMGoneTime;
	/// <summary>
	/// Top-right corner of the main camera's view at depth 5, set by Restart. CameraSizeXY2 mirrors
	/// it through the camera centre to get the bottom-left: centre x 0 and corner x 8 give -8.
	/// </summary>
	public static Vector2 CameraSizeXY1;
	public static Vector2 CameraSizeXY2;
	/// <summary>
	/// World-camera corners, recomputed the same way in Update every non-menu frame. Moving and
	/// Zoom compare them with the main-camera corners to keep the view inside.
	/// </summary>
	public static Vector2 CameraSizeX1Y1Zoom;
	public static Vector2 CameraSizeX2Y2Zoom;
	public static bool BlockZoom;
	public static bool Block;
	private static bool anyFingerInside;
	private static bool zoom;
	private static bool touchedsomething;
	private static bool over;
	private static bool ReturnColor;
	private static bool moving;
	private static float timerForZoom;

	public static RaycastHit[] hits;

	/// <summary>
	/// Pinch baseline distance; 0 means the next Zoom call captures a new baseline.
	/// startDistanceMove plays the same role for panning but only ever holds 0 or 1.
	/// </summary>
	private static float startDistanceZoom;
	private static float startDistanceMove;
	private static float StartCameraZoom;
	private static Vector3 StartTouchPosition;
	private static Vector3 StartCameraPosition;
	private Vector2 StartWorldPosition;

	/// <summary>
	/// Accumulated time for the reset animation; only Restart sets it back to 0.
	/// </summary>
	private static float zoomtimer;
	private static Vector2 CameraFixedPosition;

	public static int finger=0;

	public void Awake(){
		_this = this;
	}

	public static bool DeactiveMouse{
		get{
			return _this._DeactiveMouse;
		}
	}

	/// <summary>
	/// Also parks slot 0 off-screen. It needs to run before any pan or zoom, since both read the
	/// corners computed here.
	/// </summary>
	public static void Restart(){
		Debug.Log("restart");
		zoomtimer = 0;
		countf = 0;
		touchposition[0] = new Vector3(-10, -10, 0);
		worldcameratouch[0] = new Vector3(-10, -10, 0);
		CameraSizeXY1 = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Prefabs.MainCamera.pixelWidth, Prefabs.MainCamera.pixelHeight, 5));
		CameraSizeXY2 = new Vector2(Prefabs.MainCamera.transform.position.x - (CameraSizeXY1.x - Prefabs.MainCamera.transform.position.x), Prefabs.MainCamera.transform.position.y - (CameraSizeXY1.y - Prefabs.MainCamera.transform.position.y));
	}

	public static void ResettimerZoom(){
		timerForZoom = 0f;
	}
	public void Update () {
		if(!menuScene) {
			// The world-camera corners are refreshed first so Moving and Zoom below see this
			// frame's view size.
			CameraSizeX1Y1Zoom = Prefabs.WorldCamera.ScreenToWorldPoint(new Vector3(Prefabs.WorldCamera.pixelWidth, Prefabs.WorldCamera.pixelHeight, 5));
			CameraSizeX2Y2Zoom = new Vector2(Prefabs.WorldCamera.transform.position.x - (CameraSizeX1Y1Zoom.x - Prefabs.WorldCamera.transform.position.x), Prefabs.WorldCamera.transform.position.y - (CameraSizeX1Y1Zoom.y - Prefabs.WorldCamera.transform.position.y));
		}
		if (countf > 0) {
			// Any touch removes the tutorial plane.
			if(GameManager.tutorialPlane)
				Destroy(GameManager.tutorialPlane);
			if (countf == 1) {
				timerForZoom += Time.deltaTime;
				currentIDposition = new Vector2(touchposition[countf - 1].x, touchposition[countf - 1].y);
				// Clearing the pinch baseline means a later second finger starts the zoom from the
				// size at that moment.
				startDistanceZoom = 0;
				// This is checked before the state is decided below, so the first frame of a touch
				// never pans; panning starts the frame after.
				if(_currentState == StateScreenEngine.Moving) 
					Moving();
				// For the first 10 single-finger frames, the beam under the finger decides the
				// gesture. Over a beam the state stays _null and the camera does not pan;
				// otherwise it becomes Moving.
				if(CheckFirstTouch < 10) {
					BombManager.FirstTouchBeam = CheckCollisionBeam();
					// A pressed button (_ID above -1) switches beam testing to the main-camera
					// mouse ray.
					if(ButtonManager._ID>-1) {
						workingOnBackStage = false;
					}

					if(touchingbeams) {
						_currentState = StateScreenEngine._null;
					} else {
						_currentState = StateScreenEngine.Moving;
					}
					CheckFirstTouch++;
				}
			}
			else if(countf == 2) {
				// Clearing the pan baseline makes the drag restart from the current finger once
				// one finger remains.
				startDistanceMove = 0;
				_currentState = StateScreenEngine.Zooming;
				// Zooming is set even when zoom itself is blocked, which still stops
				// CheckCollisionFinger from hit-testing buttons.
				if(!BlockZoom && GameManager._currentProcess == ProcessBomb.WaitForPlayer && !menuScene) {
					Zoom();
				}
			} else if(countf > 2) {
				// More than two fingers drops the count; the next CheckCollisionFinger call
				// recounts from 0.
				countf = 0;
			} 
		} else {
			BombManager.AlreadyMovedBomb = false;
			touchingbeams = false;
			touchposition[0] = new Vector3(-10, -10, 0);
			worldcameratouch[0] = new Vector3(-10, -10, 0);
			BombManager.FirstTouchBeam = -1;
			ButtonManager._ID = -1;
			workingOnBackStage = true;
			CheckFirstTouch = 0;
			timerForZoom = 0f;
			if(!menuScene) {
				MagnifyingGlass._Destroy();
			}
			startDistanceMove = 0;
			startDistanceZoom = 0;
			_currentState = StateScreenEngine._null;
			currentIDposition = touchposition[0];
		}

		// The reset animation runs every frame, touch or not, until ResetZoom clears reset.
		if(reset&&!menuScene) {
			ResetZoom();
		}
	}

	/// <summary>
	/// The first call after startDistanceMove is cleared records the world touch as the origin;
	/// later calls return how far slot 0 has moved from it. It shares that flag and
	/// StartTouchPosition with Moving, so whichever runs first after the clear sets the origin.
	/// </summary>
	public static float DistanceFingerFromInitialPosition() {
		if(startDistanceMove == 0) {
			StartTouchPosition = worldcameratouch[0];
			startDistanceMove = 1;
		}
		return Vector2.Distance(StartTouchPosition, worldcameratouch[0]);
	}

	public static Vector3 GetClickPosition() {
		return touchposition[0];
	}
	
	public static Vector3 GetWorldCameraClick() {
		return worldcameratouch[0];
	}

	/// <summary>
	/// Returns the beam ID under the finger. It returns -2 when more than one finger is down or no
	/// beam zone is hit, and -1 when Block is set.
	/// </summary>
	public static int CheckCollisionBeam() {
		Ray ray = Prefabs.MainCamera.ScreenPointToRay(Input.mousePosition);
		int beamId = -2;
		if(countf > 1) {
			return beamId;
		} else {
			// With several touches, the ray from the last one in Input.touches wins. An ended or
			// cancelled touch aims at the fixed screen point (100,100) instead.
			if(workingOnBackStage) {
				foreach (Touch touch in Input.touches) {
					if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {
						finger = 1;
					} else {
						finger = 0;
					}
					if(finger==1) {
						ray = Prefabs.WorldCamera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 5));
					} else {
						ray = Prefabs.WorldCamera.ScreenPointToRay(new Vector3(100,100,5));
					}
				}
			}
		}
		// Hits within 100 units are collected. Only those carrying TouchBeamZone are packed to the
		// front of selected, leaving the remaining slots null.
		hits = Physics.RaycastAll(ray, 100f);
		GameObject[] selected = new GameObject[hits.Length];
		int zones = 0;
		for(int i=0;i<hits.Length;i++){
			if(hits[i].transform.gameObject.GetComponent<TouchBeamZone>()) {
				selected[zones++] = hits[i].transform.gameObject;
			}
		}

		// A non-null selected[0] means at least one zone was hit, and only that first zone's ID
		// decides touchingbeams. When no zone was hit, touchingbeams keeps its previous value.
		if(selected.Length>0&&selected[0]) {
			if(selected[0].GetComponent<TouchBeamZone>().IDofBeam>-1) {
				touchingbeams = true;
				beamId = GetNearestObjectToTouch(selected);
			} else
				touchingbeams = false;
		}
		// These overrides run last, so Block, a pinch or a second finger always win over a hit.
		if(Block) {
			beamId=-1;
			touchingbeams=false;
		}
		if(_currentState == StateScreenEngine.Zooming) {
			touchingbeams = false;
		}
		if(countf>1) {
			touchingbeams = false;
		}
		return beamId;
	}

	/// <summary>
	/// Picks a beam ID from the hit zones in two passes, returning -2 if neither pass finds one
	/// under its threshold.
	/// </summary>
	public static int GetNearestObjectToTouch(GameObject[] _objects) {
		int nearestBeamId = -2;
		Vector2 point = worldcameratouch[0];
		float distance = 1000;

		for (int i = 0; i < _objects.Length; i++) {
			if(_objects[i]) {
				// The first pass projects the touch onto each zone's axis, which runs at 90
				// degrees minus its z rotation. For z = 0 the direction is (0,-1) and the dot
				// product is zoneY - touchY. The closest point is then (zoneX, touchY), so the
				// squared distance is just the squared horizontal gap.
				Vector2 point1 = new Vector2(_objects[i].transform.position.x + point.x, -_objects[i].transform.position.y + point.y);
				float angle = Mathf.PI / 2 - _objects[i].transform.eulerAngles.z * Mathf.PI / 180;
				Vector2 direction = new Vector2(Mathf.Cos(angle), Mathf.Sin(-1*angle));
				float dotproduct = Vector2.Dot(point1, direction);
				Vector2 closestpoint = new Vector3(_objects[i].transform.position.x + Mathf.Cos(angle) * dotproduct, _objects[i].transform.position.y + Mathf.Sin(-1*angle) * dotproduct);
				if(Vector2.SqrMagnitude(closestpoint-point) < distance) {
					distance = Vector2.SqrMagnitude(closestpoint - point);
					nearestBeamId = _objects[i].GetComponent<TouchBeamZone>().IDofBeam;
				}
			}
		}

		// The second pass keeps a running minimum of the absolute horizontal gap, starting from
		// the first pass's smallest squared distance (or 1000). If any zone's gap is below that
		// start, the zone with the smallest gap wins: a best squared distance of 4 lets a zone 1.5
		// units away replace it.
		for (int i = 0; i < _objects.Length; i++) {
			if(_objects[i]) {
				if(Mathf.Abs(worldcameratouch[0].x - _objects[i].transform.position.x) < distance) {
					distance = Mathf.Abs(worldcameratouch[0].x - _objects[i].transform.position.x);
					nearestBeamId = _objects[i].GetComponent<TouchBeamZone>().IDofBeam;
				}
			}
		}
		return nearestBeamId;
	}

	/// <summary>
	/// Pans the world camera by the finger's offset from where the drag began. The camera start is
	/// captured on the first call after startDistanceMove is cleared.
	/// </summary>
	public void Moving() {
		if(!MenuManager.IsMenuScene) {
			if(startDistanceMove == 0) {
				StartCameraPosition = Prefabs.WorldCamera.transform.position;
				StartTouchPosition = touchposition[0];
				startDistanceMove = 1;
			}
			// No panning happens while a bomb is being dragged.
			if(BombManager._currentProcess != BombManager.PBC.MoveBomb) {
				Vector3 currentposition = touchposition[0];
				// Each axis pans only while the rounded edge comparison or the drag direction
				// allows it. Otherwise the origin is moved to the finger on that axis, so the
				// blocked part of the drag is dropped.
				if((Mathf.RoundToInt(CameraSizeX1Y1Zoom.x / 2) > Mathf.RoundToInt(CameraSizeXY1.x / 2) || StartTouchPosition.x - currentposition.x > 0)
					&& (Mathf.RoundToInt(CameraSizeX2Y2Zoom.x / 2) < Mathf.RoundToInt(CameraSizeXY2.x / 2) || StartTouchPosition.x - currentposition.x < 0))	{
						// The horizontal pan is a quarter of the drag, with z held at 5: a touch
						// starting at 2 with the finger now at 0 moves the camera +0.5 from its
						// start position.
						Prefabs.WorldCamera.transform.position = new Vector3(StartCameraPosition.x + (StartTouchPosition.x - currentposition.x) / 4, Prefabs.WorldCamera.transform.position.y, 5);
					} else {
						StartTouchPosition = new Vector2(currentposition.x, StartTouchPosition.y);
					}
				if((Mathf.RoundToInt(CameraSizeX1Y1Zoom.y) / 2 < Mathf.RoundToInt(CameraSizeXY1.y - 1) / 2 || StartTouchPosition.y - currentposition.y < 0)
					&& (Mathf.RoundToInt(CameraSizeX2Y2Zoom.y) > Mathf.RoundToInt(CameraSizeXY2.y) || StartTouchPosition.y - currentposition.y > 0)) {
						// The vertical pan is half the drag, so the same 2-unit drag moves the
						// camera 1 unit.
						Prefabs.WorldCamera.transform.position = new Vector3(Prefabs.WorldCamera.transform.position.x, StartCameraPosition.y + (StartTouchPosition.y - currentposition.y) / 2, 5);
					} else {
						StartTouchPosition = new Vector2(StartTouchPosition.x, currentposition.y);
					}
			}
		}
	}

	/// <summary>
	/// Pinch zoom on the world camera. The first call after startDistanceZoom is cleared stores the
	/// finger gap, camera size, camera position and the world-space pinch midpoint.
	/// </summary>
	public void Zoom() {
		Debug.Log("zoom2");
		MagnifyingGlass._Destroy();
		if(startDistanceZoom == 0f) {
			startDistanceZoom = Vector3.Distance(touchposition[0], touchposition[1]);
			StartCameraZoom = Prefabs.WorldCamera.orthographicSize;
			StartTouchPosition = (touchposition[0] + touchposition[1]) / 2;
			StartCameraPosition = Prefabs.WorldCamera.transform.position;
			StartWorldPosition = (worldcameratouch[0] + worldcameratouch[1]) / 2;
		}
		float currentMagnitude = Vector3.Distance(touchposition[0], touchposition[1]);

		// Offsets from the camera centre to its corners, measured from the corners Update computed
		// before this call's size change.
		Vector2 cornerOffset1 = new Vector2(CameraSizeX1Y1Zoom.x - Prefabs.WorldCamera.transform.position.x, CameraSizeX1Y1Zoom.y - Prefabs.WorldCamera.transform.position.y);
		Vector2 cornerOffset2 = new Vector2(CameraSizeX2Y2Zoom.x - Prefabs.WorldCamera.transform.position.x, CameraSizeX2Y2Zoom.y - Prefabs.WorldCamera.transform.position.y);
		// Spreading the fingers shrinks the size: a gap going from 2 to 4 lowers it by 1. The
		// result is held between 3 and the main camera's size.
		Prefabs.WorldCamera.orthographicSize = StartCameraZoom - (currentMagnitude - startDistanceZoom) / 2;
		if(Prefabs.WorldCamera.orthographicSize > Prefabs.MainCamera.orthographicSize) {
			Prefabs.WorldCamera.orthographicSize = Prefabs.MainCamera.orthographicSize;
		} else if(Prefabs.WorldCamera.orthographicSize < 3f) {
			Prefabs.WorldCamera.orthographicSize = 3f;
		}
		// While pinching in, any corner outside the main camera's view pulls the camera back so
		// that corner sits on the limit.
		if(currentMagnitude - startDistanceZoom < 0) { 
			if(CameraSizeX1Y1Zoom.x < CameraSizeXY1.x)
				Prefabs.WorldCamera.transform.position = new Vector3(CameraSizeXY1.x - cornerOffset1.x, Prefabs.WorldCamera.transform.position.y, 5);
			if(CameraSizeX2Y2Zoom.x > CameraSizeXY2.x)
				Prefabs.WorldCamera.transform.position = new Vector3(CameraSizeXY2.x - cornerOffset2.x, Prefabs.WorldCamera.transform.position.y, 5);
			if(CameraSizeX1Y1Zoom.y > CameraSizeXY1.y)
				Prefabs.WorldCamera.transform.position = new Vector3(Prefabs.WorldCamera.transform.position.x, CameraSizeXY1.y - cornerOffset1.y, 5);
			if(CameraSizeX2Y2Zoom.y < CameraSizeXY2.y)
				Prefabs.WorldCamera.transform.position = new Vector3(Prefabs.WorldCamera.transform.position.x, CameraSizeXY2.y - cornerOffset2.y, 5);
		} else if(CameraSizeX1Y1Zoom.x > CameraSizeXY1.x && CameraSizeX2Y2Zoom.x < CameraSizeXY2.x 
               && CameraSizeX1Y1Zoom.y < CameraSizeXY1.y && CameraSizeX2Y2Zoom.y > CameraSizeXY2.y) {
			// While pinching out with the view fully inside the limits, the camera slides from its
			// start toward the pinch midpoint by the gap change over 20. A change of 10 moves it
			// halfway.
			Prefabs.WorldCamera.transform.position = new Vector3(StartCameraPosition.x + (StartWorldPosition.x - StartCameraPosition.x) * ((currentMagnitude - startDistanceZoom) / 20f), StartCameraPosition.y + (StartWorldPosition.y - StartCameraPosition.y) * ((currentMagnitude - startDistanceZoom) / 20f), 5);
		}
	}

	/// <summary>
	/// Animates the world camera back to size 7.9 and to the main camera's position, then clears
	/// reset. The size grows by the accumulated timer each frame, so growth speeds up: three 0.02 s
	/// frames add 0.02, 0.04 and 0.06.
	/// </summary>
	public static void ResetZoom() {
		zoomtimer+=Time.deltaTime;
		if(Prefabs.WorldCamera.orthographicSize<7.8f) {
			Prefabs.WorldCamera.orthographicSize += zoomtimer;
		} else {
			Prefabs.WorldCamera.orthographicSize = 7.9f;
			reset = false;
		}
		Debug.Log("zoom");
		// startDistanceZoom is 0 whenever no pinch is in progress. The start is then re-captured
		// each call, so each frame moves the camera the fraction zoomtimer of the remaining way.
		if(startDistanceZoom == 0f) {
			CameraFixedPosition = Prefabs.MainCamera.transform.position;
			StartCameraPosition = Prefabs.WorldCamera.transform.position;
		}
		Prefabs.WorldCamera.transform.position = new Vector3(StartCameraPosition.x + (CameraFixedPosition.x-StartCameraPosition.x)*zoomtimer, StartCameraPosition.y + (CameraFixedPosition.y-StartCameraPosition.y)*zoomtimer, 5);
	}

	/// <summary>
	/// Rectangle hit test of one collider against the touches; it also recounts touches and
	/// refreshes touchposition and worldcameratouch for the whole engine. The rectangle is the
	/// position plus or minus half the scale, and ID 1 narrows that to a tenth. ID 2, while a beam
	/// is held on the back stage, widens it to 1.2 times the scale and re-projects slot 0 through
	/// the world camera.
	/// </summary>
	public static bool CheckCollisionFinger(int ID, GameObject colliders,bool click, bool ReturnColorTouch, bool VerticalCollision, bool ItsAMesh) {
		Button buttonscript = colliders.GetComponent<Button>();
		float colliderwidthr = colliders.transform.position.x + colliders.transform.localScale.x / 2;
		float colliderwidthl = colliders.transform.position.x - colliders.transform.localScale.x / 2;
		float colliderheightu = colliders.transform.position.y + colliders.transform.localScale.y / 2;
		float colliderheightd = colliders.transform.position.y - colliders.transform.localScale.y / 2;
		if(ID == 1) {
			colliderwidthr = colliders.transform.position.x + colliders.transform.localScale.x / 10;
			colliderwidthl = colliders.transform.position.x - colliders.transform.localScale.x / 10;
			colliderheightu = colliders.transform.position.y + colliders.transform.localScale.y / 10;
			colliderheightd = colliders.transform.position.y - colliders.transform.localScale.y / 10;
		}

		int fingerCount = 0;
		anyFingerInside = false;

		// Buttons 9 and 10 are never recoloured as meshes.
		if(Prefabs._Buttons.Length > 10) {
			if(colliders == Prefabs._Buttons[10] || colliders == Prefabs._Buttons[9])
				ItsAMesh = false;
		}

		// Counting happens only inside this loop, so with no touches countf keeps its last value,
		// and a lone finger reporting Ended sets it to 0. Once it reaches 3, the remaining touches
		// and the next call's whole loop are skipped until Update zeroes it.
		foreach (Touch touch in Input.touches) {
			if(countf < 3) {
				if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {
					if(fingerCount <= 4) {
						fingerCount++;
					}
					countf = fingerCount;
				} else {
					countf = fingerCount;
				}
				if (countf > 0) {
					// Each counted touch writes the slot for the count so far, so an ended touch
					// after active ones overwrites the last active slot.
					touchposition[countf - 1] = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 5));
					worldcameratouch[countf - 1] =  Prefabs.WorldCamera.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 5));
				}
				if(ID == 2 && workingOnBackStage == true && countf>0 && touchingbeams) {
					touchposition[0] = Prefabs.WorldCamera.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 5));
					colliderwidthr = colliders.transform.position.x + colliders.transform.localScale.x*1.2f;
					colliderwidthl = colliders.transform.position.x - colliders.transform.localScale.x*1.2f;
					colliderheightu = colliders.transform.position.y + colliders.transform.localScale.y*1.2f;
					colliderheightd = colliders.transform.position.y - colliders.transform.localScale.y*1.2f;
				}
			}
		}
		// No button reacts during a pinch.
		if(_currentState == StateScreenEngine.Zooming) {
			return false;
		}
		// Slots above countf are parked before being tested: with countf 1, slots 2 and 3 are
		// parked while slot 1 keeps its old point. Once any slot is inside, lower slots still
		// count as touched, so the final touchedsomething is true exactly when any slot is inside.
		for (int slot = 3; slot > -1; slot -- ) {
			if(slot > countf) {
				touchposition[slot] = new Vector3(100,100,100);
				worldcameratouch[slot] = new Vector3(100,100,100);
			}
			if(touchposition[slot].x < colliderwidthr && touchposition[slot].x > colliderwidthl && touchposition[slot].y < colliderheightu && touchposition[slot].y > colliderheightd) {
				touchedsomething = true;
				anyFingerInside = true;
				if(ReturnColorTouch) {
					if(colliders.renderer.enabled) {
						colliders.renderer.material.color = Color.gray;
					} else {
						colliders.renderer.material.color = Color.white;
					}
				}

				// Mesh buttons are recoloured only when State flips between 0 and 1.
				if(ItsAMesh) {
					if(buttonscript.State == 0)
						MeshCreator.ColorButton(colliders, Color.gray);
					buttonscript.State = 1;
				}

			} else if(anyFingerInside) {
				touchedsomething = true;
				if(ReturnColorTouch) {
					colliders.renderer.material.color = Color.gray;
				} else {
					colliders.renderer.material.color = Color.white;
				}
				if(ItsAMesh) {
					if(buttonscript.State == 0)
						MeshCreator.ColorButton(colliders, Color.gray);
					buttonscript.State = 1;
				}
			} else {
				touchedsomething = false;
				if(ReturnColorTouch) {
					if(colliders.renderer.enabled) {
						colliders.renderer.material.color = Color.white;
					}
				}
				if(ItsAMesh) {
					if(buttonscript.State == 1)
						MeshCreator.ColorButton(colliders, Color.white);
					buttonscript.State = 0;
				}
			}
		}

		// With click set, a hit counts only when countf is 0, relying on slot 0 still holding the
		// lifted finger's point. Update overwrites that point with (-10,-10) once it sees countf
		// at 0.
		if(click) {
			if(touchedsomething && countf == 0) {
				return true;
			} else {
				return false;
			}
		} else {
			if(touchedsomething) {
				return true;
			} else {
				return false;
			}
		}
	}

	/// <summary>
	/// On resume, any touch count held from before the pause is dropped.
	/// </summary>
	private void OnApplicationPause(bool pause) {
		if (!pause) {
			countf=0;
		}
	}
}
