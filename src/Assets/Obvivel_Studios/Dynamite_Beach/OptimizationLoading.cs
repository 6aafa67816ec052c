/*
 * Lowers background loading priority, then additively loads the Level or Menu scene, keeping the
 * objects already open.
 */
using UnityEngine;

public class OptimizationLoading : MonoBehaviour
{
	public static void LoadLevelScene()
	{
		Application.backgroundLoadingPriority=ThreadPriority.Low;
		Application.LoadLevelAdditive("Level");
	}
	
	public static void LoadMenuScene()
	{
		Application.backgroundLoadingPriority=ThreadPriority.Low;
		Application.LoadLevelAdditive("Menu");
	}
	
}
