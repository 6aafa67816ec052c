/*
 * Shows one banner at a time with a dark backplane behind it, fading both in and out. Show picks
 * the banner type, fills its money text and locks input. Hide unlocks input and starts the
 * fade-out. Update advances the shared static _scale and destroys the objects once the fade-out
 * ends. Show and Hide are ignored while either fade is still running.
 */
using UnityEngine;

public class Message : MonoBehaviour {
	/// <summary>
	/// Set per banner prefab; Show copies it from the spawned banner into _childrens, which marks
	/// where the money text meshes are placed.
	/// </summary>
	public GameObject[] childrens = new GameObject[10];
	static bool _show;
	static bool _hide;
	public static int state = 0;
	static float _scale;
	static float size = 1f;
	static float speed;
	static GameObject GO;
	static GameObject BackPlane;
	static Vector3 v3;
	
	public static GameObject[] _childrens = new GameObject[10];    
	public static int Days;
	public static int _Number;
	static int maxmoney;

	public static void Show(int Number){
		if(!_show & !_hide){
		// The step is fixed at Show time: at 60 fps it is about 0.058, so fading to size 1 takes
		// roughly 18 frames; zero deltaTime falls back to 0.1, or ten frames.
		if(Time.deltaTime > 0)
		speed = 3.5f*Time.deltaTime;
		else speed = 0.1f;
		_show = true;
		GO = Instantiate(Prefabs.Banner[Number]) as GameObject;
		BackPlane = Instantiate(Prefabs.Banner[4]) as GameObject;
		BackPlane.transform.localScale = new Vector3(9, 1, 9); 
		BackPlane.transform.eulerAngles = new Vector3(90, 0, 0);
		BackPlane.layer = 8;
		// The backplane gets its own new material, which Update destroys when the banner is
		// hidden.
		BackPlane.renderer.material = new Material(Shader.Find("Unlit/UnlitAlphaWithFade"));
		BackPlane.transform.position = new Vector3(0f, 0f, 2.5f);
		BackPlane.renderer.material.color = new Color(0.0f,0.0f,0.0f, 0.0f);
		GO.transform.localScale = new Vector3(1, 1, 1);
		MenuManager.Fade(GO, 0f);
		_Number = Number;
		MagnifyingGlass.Allow(false);
		if(Number == 0){
			Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = true;
			Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = true;
			Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = true;
		}
		if(Number == 1){												//Получил деньги за дни
			// With Days = 3 this grants 80, and the second text shows 90$.
			int Money = 50 + 10*Days;
			MenuManager.Money += Money;
			MenuManager.SaveVar();
			_childrens = GO.GetComponent<Message>().childrens;
			MeshCreator.SetMesh (Money.ToString() + '$',
			                     _childrens[0], MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5] , false, MeshCreator.EAlignText.left);
			MeshCreator.SetMesh ((Money + 10).ToString() + '$',
			                     _childrens[1], MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5] , false, MeshCreator.EAlignText.left);
		}
		if(Number == 2){	                                               //покупка суперсалюта
			_childrens = GO.GetComponent<Message>().childrens;
			UpdateMoneyBanner();
			ButtonBuy.SaleTime(true);
			GameManager.usedsuperbomb = MenuManager.Superbomb - BombManager.TotalSuperBombs;
			}
		if(Number == 3){	                                               //Игра завершена
			_childrens = GO.GetComponent<Message>().childrens;
			UpdateMoneyBanner();
			GameManager.usedsuperbomb = MenuManager.Superbomb - BombManager.TotalSuperBombs;
		}
		// Hide restores the screen pan and zoom lock and the ButtonManager buttons set in the else
		// branch.
		if(MenuManager.IsMenuScene){										//Основной блок
			GO.transform.position = new Vector3 (0 ,0 , - 8.5f);
			GO.transform.eulerAngles = new Vector3(0 ,0 ,0);
			SetLayer(GO, 10);
			Buttonclick.enable = false;
			}
		else {
			GO.transform.position = new Vector3(11.5f,6.5f,4.36f);
			GO.transform.eulerAngles = new Vector3(0 ,180 ,0);
			SetLayer(GO, 8);
			ScreenEngine.Block = true;
			ScreenEngine.BlockZoom = true;
			ButtonManager.EnableButtons(false);
			}
		}
	}
	/// <summary>
	/// Only objects without children receive the layer; their parents keep their own.
	/// </summary>
	public static void SetLayer(GameObject GO, int layer){
		if(GO.transform.childCount > 0)
		foreach(Transform child in GO.transform){
		SetLayer(child.gameObject, layer);
		}
		else GO.layer = layer;
	}
	public static void UpdateMoneyBanner(){
		// Balances above 999999 display as 999999$.
		if(MenuManager.Money > 999999) maxmoney = 999999;
		else maxmoney = MenuManager.Money;
		if(_childrens[0])MeshCreator.SetMesh (maxmoney.ToString() + '$',
		                     _childrens[0], MeshCreator.Types.textlarge, Prefabs._GamePlayMaterials[5] , false, MeshCreator.EAlignText.left);
	}
	public static void Hide(){
		if(!_show & !_hide){
		_hide = true;
		ScreenEngine.Block = false;
		ScreenEngine.BlockZoom = false;
		// Undoes the button lock that Show applied for banner 0.
		if(_Number == 0){
			Prefabs._Buttons[3].GetComponent<Buttonclick>().enabled = true;
			Prefabs._Buttons[0].GetComponent<Buttonclick>().OFF = false;
			Prefabs._Buttons[1].GetComponent<Buttonclick>().OFF = false;
			Prefabs._Buttons[2].GetComponent<Buttonclick>().OFF = false;
		}
		else ButtonManager.EnableButtons(true);
		}
	}
	void Update(){
		if(_show){
			_scale += speed;
		if(_scale > size)
			{
			// The final fade is applied here because the shared call below skips this frame once
			// _show is false.
			state = 1;
			_scale = size;
			_show = false;
			MenuManager.Fade(GO, _scale);
			MenuManager.Fade(BackPlane, _scale/2.0f); 
			}
		}
		if(_hide){
			_scale -= speed;
			if(_scale < 0)
			{
			state = 0;
			_scale = 0;
			_hide = false;
			MenuManager.Fade(GO, _scale);
			Destroy(GO);
			Destroy(BackPlane.renderer.material);
			Destroy (BackPlane);
			MagnifyingGlass.Allow(true);
			}
		}
		if(_show|| _hide){
			MenuManager.Fade(GO, _scale);
			// The backplane gets half the banner's alpha, 0.5 when fully shown.
			MenuManager.Fade(BackPlane, _scale/2.0f);    
			}
	}
}
