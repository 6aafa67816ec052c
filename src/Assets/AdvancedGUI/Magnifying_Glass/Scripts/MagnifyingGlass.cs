/*
 * Shows a zoom overlay that tracks the world-view click while the world camera is zoomed out past
 * 7.8. The first _Create after a _Destroy switches the overlay on and snaps its camera to the
 * click, and later calls ease the camera toward it. Awake must run first so that _this is set for
 * both static calls.
 */
using UnityEngine;


public class MagnifyingGlass : MonoBehaviour
{
	
	public static MagnifyingGlass _this;
	public Texture2D _texture;
	public GameObject _object;
	public GameObject _camera;
	public GameObject _zoom;
	static bool enable=true;

	// Use this for initialization
	void Awake () 
	{
		_this = this;
			gameObject.active=false;

	}
	
public static void Allow(bool state)
{	enable=state;		
		
}

	public static void _Create()
	{
	if (enable==true)
	{if (Prefabs.WorldCamera.orthographicSize>7.8f)
	{
		if (ScreenEngine.CreateMGoneTime==0)
		{
			ScreenEngine.CreateMGoneTime=1;
			
			_this.gameObject.active=true;
		
		_this._object.renderer.enabled = true;
		_this._zoom.renderer.enabled = true;
		_this._camera.transform.position=new Vector3(ScreenEngine.GetWorldCameraClick().x,ScreenEngine.GetWorldCameraClick().y,2);
		}
        // Each call closes deltaTime*10 of the remaining gap, which is about a sixth at 60 frames
        // per second.
        _this._camera.transform.position = Vector3.Lerp(_this._camera.transform.position, new Vector3(ScreenEngine.GetWorldCameraClick().x, ScreenEngine.GetWorldCameraClick().y, 2f),Time.deltaTime*10f);
		
			
			
			}
	}
	}
	public static void _Destroy()
	{	
		ScreenEngine.CreateMGoneTime=0;
		if (_this)
		{
		_this._zoom.renderer.enabled = false;
		_this._object.renderer.enabled=false;
		_this.gameObject.active=false;
		}
		
	}
}
