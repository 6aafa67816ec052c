/*
 * Touch button that registers itself in ButtonManager._buttons by ButtonID in Awake, builds its
 * mesh and screen position in FirstStart, and forwards touches each frame.
 * CheckFirstTouchOnButtons reports a button to ButtonManager.AssignID during the first touch, and
 * Update reports presses through ButtonManager.Pressed. The object named SuperBomb switches its
 * own ID depending on the super-bomb stock.
 */
using UnityEngine;
using System.Collections.Generic;

public class Button : MeshMaker {
	/// <summary>
	/// Holds whichever Button ran Awake last; _ButtonID reads from it.
	/// </summary>
	public static Button _this;
	public string	Align;
	public int 		ButtonID;
	public int 		State = 0;
	
	public bool		CreateNewMesh = false;
	public bool 	OnlyStart = false;
						
	public string   ButtonNameForMesh;
	public bool 	_enabled = true;
	
	public int 		scale;
	
	public GameObject GOinside;
	public GameObject GOinside2;
	
	private static Dictionary<string, int> buttonIndex;
	
	 
	public void Awake()
	{
		_this = this;
		// Only IDs 0 to 99 are registered; other buttons still react to touches.
		if(ButtonID > -1 && ButtonID < 100)
		ButtonManager._buttons[ButtonID] = this;
		
	}
	public static int _ButtonID
	{
		get { return _this.ButtonID; }
	}
	
	public void FirstStart()
	{

	 if(CreateNewMesh)
	 {
			
	 // These two images get the three-part mesh: mirrored for left_dynamites when the ID is not 2,
	 // and with a true final flag when the ID is 2.
	 if(ButtonNameForMesh == "left_dynamites.png" || ButtonNameForMesh == "StoreScene.png")
		{
			if(ButtonID == 2) 	
				MeshCreator.SetMesh(ButtonNameForMesh, gameObject, MeshCreator.Types.three , Prefabs._GamePlayMaterials[5], true);
			else
				if(ButtonNameForMesh == "left_dynamites.png") 
					MeshCreator.SetMesh(ButtonNameForMesh, gameObject, MeshCreator.Types.threeMir , Prefabs._GamePlayMaterials[5],false);
				else
					MeshCreator.SetMesh(ButtonNameForMesh, gameObject, MeshCreator.Types.three , Prefabs._GamePlayMaterials[5], false);
		
		}
		else
			MeshCreator.SetMesh(ButtonNameForMesh ,gameObject, MeshCreator.Types.EasyMir,Prefabs._GamePlayMaterials[5],false);
	 }
		
		// This button selects the standard bomb at start and is scaled to 1.
		if(gameObject == Prefabs._Buttons[9] || gameObject == Prefabs._Buttons[9])
		{
			BombManager.currentBombSelected = 0;
			ButtonManager.ScaleButton(Prefabs._Buttons[9],1);
		}
		AlignButton();
		
		// Disabling the component stops Update, so the button only sets itself up.
		if(OnlyStart) GetComponent<Button>().enabled = false;
	}
	
	void Update()
	{
		
		if(gameObject.name == "SuperBomb") 
		{
			// ID 13 while the super stock is empty, 1 otherwise, so a press reaches a different
			// ButtonManager case.
			if(BombManager.TotalSuperBombs == 0) ButtonID = 13;
			else ButtonID = 1;
			
		}
		
		
		if(_enabled)
		{
			CheckFirstTouchOnButtons();
			// IDs 23, 14 and 19 use a different set of flags for CheckCollisionFinger.
			if(ButtonID == 23 || ButtonID == 14  || ButtonID == 19)
			{
				if( ScreenEngine.CheckCollisionFinger(0, gameObject, true,true ,false, false)) 
				{ 
					ButtonManager.Pressed(ButtonID);
				}
			}
			else
				if( ScreenEngine.CheckCollisionFinger(0, gameObject, true ,false, false,true) ) 
				{ 
					ButtonManager.Pressed(ButtonID);
				}
		}
	}
	
	public void ChangeImage(string _ButtonNameForMesh)
	{
		MeshCreator.SetMesh(_ButtonNameForMesh, gameObject, MeshCreator.Types.EasyMir, Prefabs._GamePlayMaterials[5], false);
	}
	
	/// <summary>
	/// Offsets by half the scale so the button edge sits on the camera bounds, at z 1; an unknown
	/// Align leaves the position unchanged.
	/// </summary>
	public void AlignButton()
	{
		switch(Align)
		{
			case "leftup": 	
		transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - 1.1f - transform.localScale.x / 2,ScreenEngine.CameraSizeXY1.y - transform.localScale.y /2, 1);
		break;
			case "rightup": 
		transform.position = new Vector3(ScreenEngine.CameraSizeXY1.x + 0.1f + transform.localScale.x / 2,ScreenEngine.CameraSizeXY1.y - transform.localScale.y / 2, 1);
		break;
			case "leftdown": 
		transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - transform.localScale.x / 2, ScreenEngine.CameraSizeXY2.y + transform.localScale.y / 2,1); 
		break;
			case "rightdown": 
		transform.position = new Vector3(ScreenEngine.CameraSizeXY1.x + transform.localScale.x / 2, ScreenEngine.CameraSizeXY2.y + transform.localScale.y / 2, 1) ; 
		break;
			case "giftAlign": 
		// The centre is one width farther along than a rightup button of the same size: XY1.x +
		// 0.1 + 1.5w versus XY1.x + 0.1 + 0.5w.
		transform.position = new Vector3(ScreenEngine.CameraSizeXY1.x + 0.1f  + transform.localScale.x /2*3, ScreenEngine.CameraSizeXY1.y - transform.localScale.y /2, 1); break;
			case "outleftX": 
		// Only x changes; y and z are kept.
		transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x + transform.localScale.x /2, transform.position.y, transform.position.z); break;
		}
	}
	
	public void CheckFirstTouchOnButtons()
	{
		// Active only while CheckFirstTouch is below 10; it clears workingOnBackStage and assigns
		// this ID, with IDs 13, 4 and 9 using different collision flags.
		if(ScreenEngine.CheckFirstTouch < 10)
		{
			if(ButtonID == 13 || ButtonID == 4 || ButtonID == 9)
			{
				if( ScreenEngine.CheckCollisionFinger(0, gameObject, false,true ,false, false)) 
				{ 
					ScreenEngine.workingOnBackStage = false;
					ButtonManager.AssignID(ButtonID);  
				}
			
			}
			else
				if( ScreenEngine.CheckCollisionFinger(0, gameObject, false ,false, false, true) ) 
				{ 
					ScreenEngine.workingOnBackStage = false;
					ButtonManager.AssignID(ButtonID);
				}
			
			
		}
	}
}
