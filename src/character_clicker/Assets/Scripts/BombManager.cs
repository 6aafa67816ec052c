/*
 * Places, drags and detonates bombs on beams, sharing all state through static fields. While
 * GameManager is in PlacingBombs, Update runs TakeTouchedBomb and then PlaceOrMoveBomb each frame,
 * switching _currentProcess between PlaceBomb and MoveBomb. CreateBomb spawns a bomb from the
 * selected stock, and Digits shows the standard and super counts. Releasing a visible bomb commits
 * it through Property, while releasing a hidden one returns it to stock and destroys it. When
 * ApplyDamageBool is set, ApplyDamage detonates bombs one at a time after a pause, standard bombs
 * first and then super bombs, and reactivates all beams when none are left.
 */
using UnityEngine;

public class BombManager : MonoBehaviour {
	
	/// <summary>
	/// PlaceBomb covers releasing a held bomb or starting a new one; MoveBomb means a bomb is being
	/// dragged.
	/// </summary>
	public enum PBC {
		PlaceBomb,
		MoveBomb
	}
	
	public static BombManager 	_this;
	public static PBC 			_currentProcess;
	
	/// <summary>
	/// Passed to Property as the new bomb's number, then incremented by CreateBomb.
	/// </summary>
	public static int BombNumber = 0;
	
	public static int currentBomb = -1;
	/// <summary>
	/// A value of 0 draws from the standard stock; any other value draws from the super stock, and
	/// it also indexes Prefabs._Bomb.
	/// </summary>
	public static int currentBombSelected = 0;
	
	public static int TotalStandartBombs;
	public static int TotalSuperBombs;
	
	/// <summary>
	/// Compared with the touched beam to tell whether the finger is still on the beam where the
	/// touch began.
	/// </summary>
	public static int FirstTouchBeam;
	/// <summary>
	/// Beam last hovered with a valid drop; a released bomb is committed to this beam.
	/// </summary>
	public static int LastBeamOver;
	public static int CountBombs = 0;
	/// <summary>
	/// Cursor into GameManager.allBombs for GetNextBomb; ApplyDamage advances it after each
	/// detonation and resets it to 0 before searching for super bombs.
	/// </summary>
	public static int IDbombSelection = 0;
	
	public static RaycastHit hits;
	/// <summary>
	/// Seconds left before the next detonation: 0.4 before the first bomb, then PauseAfterBomb
	/// between bombs.
	/// </summary>
	static float pausexplosion = 0.4f;
	
	public static BombID _BombType;
    public static Bomb 	_currentBomb;
	/// <summary>
	/// Set by CreateBomb until the first release, so the still-finger branch never hides a
	/// brand-new bomb.
	/// </summary>
	public static bool 	justCreatedBomb;
	/// <summary>
	/// Latched once the finger moves more than 1 unit, so coming back to the start spot no longer
	/// hides the bomb.
	/// </summary>
	public static bool 	AlreadyMovedBomb;
	
	public static bool OneExplosionBool;
	
	/// <summary>
	/// While true, Update runs ApplyDamage every frame until it clears the flag.
	/// </summary>
	public static bool ApplyDamageBool;
	
	private Vector3 lastPosition;
	public static float PauseAfterBomb;
	public static bool anyBomb;
	
	 void Awake()
	{
		_this = this;
	}
	
	/// <summary>
	/// Resets per-round flags only; stock totals, BombNumber and AlreadyMovedBomb keep their
	/// values.
	/// </summary>
	public static void Restart()
	{
		OneExplosionBool = true;
		_currentProcess = PBC.PlaceBomb;
		justCreatedBomb = false;
		CountBombs = 0;
		pausexplosion = 0.4f;
		IDbombSelection = 0;
		ApplyDamageBool = false;
		_currentBomb =null;
	}
	
	public static Vector3 GetCurrentBombPosition()
	{
		Vector3 position = new Vector3(0,0,0);
		if(_currentBomb) 
			position = _currentBomb.transform.position;
		return position;
	}
	
	/// <summary>
	/// True unless another non-null bomb already sits on BeamID; passing null as _currentB checks
	/// every bomb.
	/// </summary>
	public bool FreeBeam (int BeamID, Bomb _currentB)
	{
		bool 	FreeB = true;
		for(int c=0; c < GameManager.allBombs.Length; c++)
		{
			if(GameManager.allBombs[c] && _currentB != GameManager.allBombs[c])
				if(GameManager.allBombs[c].currentIDBeam == BeamID)
					FreeB = false;
		}
		return  FreeB;
	}
	
	/// <summary>
	/// Returns the last bomb in allBombs whose beam matches the touched beam, or the argument
	/// unchanged if none match.
	/// </summary>
	public Bomb GetBombOnTouchedBeam(Bomb result)
	{
		for(int s=0;s<GameManager.allBombs.Length;s++)
		{
			if(GameManager.allBombs[s] && GameManager.allBombs[s].currentIDBeam == ScreenEngine.CheckCollisionBeam())
			{	
				result = GameManager.allBombs[s];
			}
		
		}
		return result;
	}
	
	/// <summary>
	/// With one finger on a bomb, it enters MoveBomb and picks that bomb up. If the screen is
	/// scrolling or the bomb is not on the touched beam, the pick-up is dropped and a new placement
	/// starts instead. With no fingers down, it falls back to PlaceBomb.
	/// </summary>
	void TakeTouchedBomb()
	{
		for(int ss=0;ss < GameManager.allBombs.Length; ss++)
		{
			if(GameManager.allBombs[ss])
			{
				if( ScreenEngine.countf == 1 && ScreenEngine.CheckCollisionFinger(2, GameManager.allBombs[ss].gameObject, false,false,false,false)) 
				{ 
					_currentProcess = PBC.MoveBomb;
					if(_currentBomb == null && ScreenEngine.countf != 0)
					{
						// Prefers the bomb on the touched beam and falls back to the bomb the
						// finger hit.
						_currentBomb = GetBombOnTouchedBeam (GameManager.allBombs[ss]);
						//si bombas estaba quieta o no estaba sobre rayo, creo nueva bomba
						if(ScreenEngine._currentState == StateScreenEngine.Moving ||  _currentBomb.currentIDBeam != ScreenEngine.CheckCollisionBeam())
						{
							_currentBomb = null;
							GameManager._currentProcess = ProcessBomb.PlacingBombs;
							_currentProcess = PBC.PlaceBomb;
						}
					}
				}
			
				if( ScreenEngine.countf == 0)
				{
					_currentProcess = PBC.PlaceBomb;
				} 
			}
		}
	}
	
	/// <summary>
	/// In PlaceBomb it first releases any held bomb, then may start a new one. In MoveBomb it
	/// updates the sign and visibility of the dragged bomb each frame, and that visibility decides
	/// the outcome at release.
	/// </summary>
	void PlaceOrMoveBomb()
	{
			if( _currentProcess == PBC.PlaceBomb)
		   	{		
				//existe bomba a colocar
				if(_currentBomb)
				{
					//si no esta en el rayo y lo elimino
					if(!_currentBomb.gameObject.renderer.enabled || ScreenEngine.countf > 1)
					{
						//cuando olota fuera
						if(ScreenEngine.GetWorldCameraClick().x != 100)
						_currentBomb.Property(ScreenEngine.GetWorldCameraClick () , LastBeamOver , _currentBomb._BombNumber);
						
						// A hidden bomb, or one released during a multi-finger touch, goes back to
						// its stock: standard to the right counter, super to the left.
						if(_currentBomb._bomb == BombID.Standart)	{TotalStandartBombs++; Digits.rightint = TotalStandartBombs ; Digits.Show();}
						else 										{TotalSuperBombs++;    Digits.leftint = TotalSuperBombs; Digits.Show();}
						
						Destroy(_currentBomb.gameObject ,0);
					}
					else
					{
						if(!justCreatedBomb ) 	_currentBomb.Property(ScreenEngine.GetWorldCameraClick () , LastBeamOver , _currentBomb._BombNumber );
						else
						{
							_currentBomb.Property(ScreenEngine.GetWorldCameraClick () , LastBeamOver , _currentBomb._BombNumber );
							justCreatedBomb = false;
						}
					}
					
					// Magnifier and sign are cleared in both branches before the reference is
					// released.
					MagnifyingGlass._Destroy();
					_currentBomb.CreateSign(_Sign._Destroy);
					_currentBomb = null;
				}
				
				//No hay bombas que mover y puedo crear una nueva
				if( ScreenEngine.countf == 1 && GameManager._currentProcess == ProcessBomb.PlacingBombs && ScreenEngine.CheckCollisionBeam()  > -1)
				{
					// Runs only with one finger, in the PlacingBombs process and over a beam;
					// CreateBomb returns null when the chosen stock is empty.
					_currentBomb = CreateBomb();
				}
			}
		  else
			//estoy con bomba en la mano
			if(_currentBomb)
			{
				if ( ScreenEngine.CheckCollisionBeam()  > -1 ) //  estoy sobre un rayo 
				{
					// A valid target is a beam no other bomb occupies whose material is not
					// nameMaterial[1].
					if(FreeBeam(ScreenEngine.CheckCollisionBeam(),_currentBomb) && GameManager._beams[ScreenEngine.CheckCollisionBeam()]._Material != Prefabs.nameMaterial[1])  // rayo libre y no esta sobre material 1
					{
						
						//Si mantengo el dedo quieto sobre mi rayo inicial
						if(ScreenEngine.DistanceFingerFromInitialPosition() < 0.5f && FirstTouchBeam == ScreenEngine.CheckCollisionBeam() && !AlreadyMovedBomb)
						{
							// Finger within 0.5 of its start on the starting beam and never moved:
							// an existing bomb is hidden with a minus sign, so lifting here
							// returns it to stock.
							LastBeamOver = ScreenEngine.CheckCollisionBeam();
							
							if(!justCreatedBomb)
							{
								_currentBomb.CreateSign(_Sign._Minus);
								Allert.HideAllert();
								_currentBomb.gameObject.renderer.enabled = false;
								LastBeamOver = ScreenEngine.CheckCollisionBeam();
								_currentBomb.Property(ScreenEngine.GetWorldCameraClick()  , ScreenEngine.CheckCollisionBeam(), _currentBomb._BombNumber );
							}
						}
						else
						//si me muevo o he entrado a otro rayo
						{
							if(ScreenEngine.DistanceFingerFromInitialPosition() > 1) 
								AlreadyMovedBomb = true;
							
							// Bomb is visible with a plus sign and follows the finger on this
							// beam, with the magnifier shown.
							_currentBomb.CreateSign(_Sign._Plus);
							_currentBomb.gameObject.renderer.enabled = true;
							LastBeamOver = ScreenEngine.CheckCollisionBeam();
							_currentBomb.Property(ScreenEngine.GetWorldCameraClick()  , ScreenEngine.CheckCollisionBeam(), _currentBomb._BombNumber );
							MagnifyingGlass._Create();
						}
					}	
					else //si el rayo no es libre
					{
						// Alert 1 appears only for the nameMaterial[1] beam; an occupied beam just
						// hides the bomb, which sends it back to stock on release.
						if(GameManager._beams[ScreenEngine.CheckCollisionBeam()]._Material == Prefabs.nameMaterial[1]) Allert.ViewAllert(1);
						_currentBomb.CreateSign(_Sign._Minus);
						_currentBomb.gameObject.renderer.enabled = false;
					}
				}
				else 
				{
					//si premo durante mucho tiempo sobre la bomba
					if(ScreenEngine.DistanceFingerFromInitialPosition() < 1.5f)
					{
						// Off any beam, the bomb is hidden either way: a minus sign within 1.5
						// units of the start, a destroy sign farther away.
						_currentBomb.CreateSign(_Sign._Minus);
						
					}
					else
					_currentBomb.CreateSign(_Sign._Destroy);
					
					_currentBomb.gameObject.renderer.enabled = false;
				}
			}
	}
	
	/// <summary>
	/// The detonation step runs first; pick-up runs before place/move so its state change takes
	/// effect in the same frame.
	/// </summary>
	void Update()
	{	
		if(ApplyDamageBool)
			ApplyDamage();
		
		if(GameManager._currentProcess == ProcessBomb.PlacingBombs)
		{
			TakeTouchedBomb();
			PlaceOrMoveBomb();
			
		}
	}
	
	/// <summary>
	/// 0 means standard; any other value means super.
	/// </summary>
	public  static void DeleteBombsNumber(int Numb)
	{
		if(Numb == 0) {TotalStandartBombs--; Digits.rightint = TotalStandartBombs ; Digits.Show();}
		else 		  {TotalSuperBombs--;    Digits.leftint = TotalSuperBombs; Digits.Show();}
	}
	
	public  static void	PlusBombNumber(){	BombNumber++;}	
	
	/// <summary>
	/// Returns null if the chosen stock is empty. Otherwise it checks the touched beam, raising
	/// alert 2 if the beam is occupied and alert 1 for its material. On success it spawns the bomb
	/// at z 1, takes one from stock, increments BombNumber and enters MoveBomb. On failure it
	/// returns _currentBomb as it stands.
	/// </summary>
	public Bomb CreateBomb()
	{
		if(currentBombSelected == 0)
		{
			if(TotalStandartBombs == 0) return null;
		}
		else
		{
			if(TotalSuperBombs == 0) return null;
		}
		
		bool 		CorrectBomb	    	= true;
		Vector2		touchPoint 		= ScreenEngine.GetWorldCameraClick();
		int 		currentBeamIDTouch 	= ScreenEngine.CheckCollisionBeam();
		
		if(currentBeamIDTouch > -1)
		{
			//comprueba si todo es correcto
			if(!FreeBeam(currentBeamIDTouch, null))	{ CorrectBomb = false; Allert.ViewAllert(2);}
										
			if(GameManager._beams[currentBeamIDTouch]._Material == Prefabs.nameMaterial[1]) {CorrectBomb = false; Allert.ViewAllert(1);}
			
			if(CorrectBomb) 
			{ 
			
			_currentBomb = (Bomb) Instantiate (Prefabs._Bomb[currentBombSelected] );
			_currentBomb.Property(new Vector3(touchPoint.x,touchPoint.y,1) , currentBeamIDTouch , BombNumber);
			LastBeamOver = currentBeamIDTouch;
			justCreatedBomb = true;
			
			//when taking a bomb, decrements the number of remaining bombs of that type in the UI.
			if(currentBombSelected == 0)
			{TotalStandartBombs --; Digits.rightint = TotalStandartBombs ; Digits.Show();}
			else
			{TotalSuperBombs --;    Digits.leftint = TotalSuperBombs; Digits.Show();}
			
			BombNumber++;
			_currentProcess = PBC.MoveBomb;
			}
		}	
		
		return _currentBomb;
	}	
	
	
	public static int  GetActualNumberOfBombs()
	{
		int NumberOfBombs = 0;
		
		for(int d=0; d < GameManager.allBombs.Length; d++)
		{
			if(GameManager.allBombs[d])
				NumberOfBombs++;
		}
		return NumberOfBombs;
	}
	
	
	/// <summary>
	/// Scans from IDbombSelection and stores the first match. Example: allBombs is [standard,
	/// super, standard] with cursor 1; a search for Standart returns 2 and sets the cursor to 2. It
	/// returns -1 if there is no match.
	/// </summary>
	public static int GetNextBomb(BombID bombtype)	
	{
		for(int ss=IDbombSelection; ss < GameManager.allBombs.Length; ss++)
		{
			if(GameManager.allBombs[ss] != null && GameManager.allBombs[ss]._bomb == bombtype)
			{
				IDbombSelection = ss;
				return ss;
			}		
		}
		return -1;
	}
        
    public static int BombExplosionIndex = 0;
	
	/// <summary>
	/// Each frame sets anyBomb again; it stays true unless both searches fail.
	/// </summary>
	static void ApplyDamage()
	{
		PauseAfterBomb = 0.2f;
		anyBomb = true;
		// Once the remaining pause drops below a frame, it jumps 0.1 instead: 0.01 with a
		// deltaTime of 0.016 becomes -0.09, and the next bomb fires.
		if(pausexplosion < Time.deltaTime) pausexplosion -= 0.1f;
		else pausexplosion -= Time.deltaTime;

		if(pausexplosion < 0)
		{
			if(GetNextBomb(BombID.Standart) > -1 )
			{
				int currentbeam = GameManager.allBombs[IDbombSelection].currentIDBeam;
				CreateExplosion(IDbombSelection , 40);
				GameManager._beams[currentbeam].DamageStandart(currentbeam,GameManager.allBombs[IDbombSelection]);
				
				anyBomb = true;
				DestroyBombs(IDbombSelection);				
				pausexplosion = PauseAfterBomb;
				IDbombSelection++;
			}
			else
			{
				// No standard bomb remains from the cursor on, so super bombs are searched from
				// index 0.
				IDbombSelection = 0;
				if(GetNextBomb(BombID.Super) > -1) 
				{
					anyBomb = true;
					
					CreateExplosion(IDbombSelection , 40);
					SuperBombs(GameManager.allBombs[IDbombSelection].transform.position , GameManager.allBombs[IDbombSelection]);
					DestroyBombs(IDbombSelection);
					
					pausexplosion = PauseAfterBomb;
					IDbombSelection++;
				}
				else
					anyBomb = false;
			}
		}
		
		// With no bombs left, the beams are reactivated and the sequence stops.
		if(!anyBomb) 
		{
			GameManager.ActivateAllBeams(); 
			ApplyDamageBool = false;
		}
	}

	/// <summary>
	/// BigBomb is called for each existing beam with the blast position and 1.6; the entries
	/// recorded in SuperBomb.BeamId, Coord and Coord2, counted by BeamDamageCount, each receive
	/// DamageSuper.
	/// </summary>
	public static void SuperBombs(Vector2 BombPosition ,Bomb _Bomb)
	{	
		
		SuperBomb.BeamDamageCount = 0;
		for(int ss = 0; ss < GameManager._beams.Length; ss++)
			if(GameManager._beams[ss])
				SuperBomb.BigBomb(GameManager._beams[ss].gameObject, BombPosition, 1.6f);	
				
		for(int ss =0; ss <  SuperBomb.BeamDamageCount; ss++)
		{
			GameManager._beams[SuperBomb.BeamId[ss]].DamageSuper(SuperBomb.BeamId[ss] ,SuperBomb.Coord[ss] , SuperBomb.Coord2[ss]); 
		}
	}
	
	public static void CreateExplosion(int IDbomb , int scale)
	{
		if(GameManager.allBombs[IDbomb])
		{
			Vector3 position = GameManager.allBombs[IDbomb].transform.position;
			// The explosion prefab is picked by the bomb's BombID cast to int.
			Instantiate(Prefabs._Explosion[(int)GameManager.allBombs[IDbomb]._bomb] , position, Quaternion.identity);
		}
	}
	
		
	public static void DestroyBombs(int IDbomb)
	{
		Destroy( GameManager.allBombs[IDbomb].gameObject , 0);
	}			
}
