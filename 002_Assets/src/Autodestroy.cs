using System;
using UnityEngine;

public class Autodestroy : MonoBehaviour
{
	private void Start()
	{
		if (MenuManager._enableIaB)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
