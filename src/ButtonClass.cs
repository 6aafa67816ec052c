/*
 * Hit-tests the Fire1 pointer against an object's world rectangle, built around its position from
 * lossyScale. ButtonDown, ButtonUp and Button report the press frame, the release frame and a held
 * button. Menu scenes use Camera.main and other scenes use Prefabs.MainCamera. Koord returns the
 * pointer's world x and y. The static rect and mouse vectors are overwritten on every call, so the
 * public rect holds the last object tested.
 */
using UnityEngine;

public class ButtonClass : MonoBehaviour
{
	public static Rect rect;

	private static Vector3 Mouse3;

	private static Vector2 Mouse2;

	public static bool ButtonDown(GameObject GO)
	{
		// For example, position (2,1) with lossyScale (1,0.5) gives a rect with x 1.5, y 0.75,
		// width 1 and height 0.5. Rotation is ignored.
		rect.x = GO.transform.position.x - GO.transform.lossyScale.x / 2f;
		rect.y = GO.transform.position.y - GO.transform.lossyScale.y / 2f;
		rect.width = GO.transform.lossyScale.x;
		rect.height = GO.transform.lossyScale.y;
		if (Input.GetButtonDown("Fire1"))
		{
			if (MenuManager.IsMenuScene)
			{
				// The z of 5 is the distance in front of the camera, and only the resulting x and
				// y are compared.
				Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
			}
			else
			{
				Mouse3 = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
			}
			Mouse2.x = Mouse3.x;
			Mouse2.y = Mouse3.y;
			if (rect.Contains(Mouse2))
			{
				return true;
			}
			return false;
		}
		return false;
	}

	public static bool ButtonUp(GameObject GO)
	{
		rect.x = GO.transform.position.x - GO.transform.lossyScale.x / 2f;
		rect.y = GO.transform.position.y - GO.transform.lossyScale.y / 2f;
		rect.width = GO.transform.lossyScale.x;
		rect.height = GO.transform.lossyScale.y;
		if (Input.GetButtonUp("Fire1"))
		{
			if (MenuManager.IsMenuScene)
			{
				Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
			}
			else
			{
				Mouse3 = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
			}
			Mouse2.x = Mouse3.x;
			Mouse2.y = Mouse3.y;
			if (rect.Contains(Mouse2))
			{
				return true;
			}
			return false;
		}
		return false;
	}

	public static bool Button(GameObject GO)
	{
		// Button returns false for a null object instead of reading its transform.
		if (GO != null)
		{
			rect.x = GO.transform.position.x - GO.transform.lossyScale.x / 2f;
			rect.y = GO.transform.position.y - GO.transform.lossyScale.y / 2f;
			rect.width = GO.transform.lossyScale.x;
			rect.height = GO.transform.lossyScale.y;
			if (Input.GetButton("Fire1"))
			{
				if (MenuManager.IsMenuScene)
				{
					Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
				}
				else
				{
					Mouse3 = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
				}
				Mouse2.x = Mouse3.x;
				Mouse2.y = Mouse3.y;
				if (rect.Contains(Mouse2))
				{
					return true;
				}
				return false;
			}
			return false;
		}
		return false;
	}

	public static Vector2 Koord()
	{
		if (MenuManager.IsMenuScene)
		{
			Mouse3 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
		}
		else
		{
			// Outside the menu scene, Koord uses Prefabs.WorldCamera rather than
			// Prefabs.MainCamera, which the button tests use.
			Mouse3 = Prefabs.WorldCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5f));
		}
		Mouse2.x = Mouse3.x;
		Mouse2.y = Mouse3.y;
		return Mouse2;
	}
}
