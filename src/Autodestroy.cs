/*
 * Destroys its own GameObject at Start when MenuManager._enableIaB is set.
 */
using UnityEngine;

public class Autodestroy : MonoBehaviour
{
	private void Start()
	{
		if (MenuManager._enableIaB)
		{
			Destroy(gameObject);
		}
	}
}
