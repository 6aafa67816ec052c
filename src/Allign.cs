/*
 * Places this object against a screen edge when it starts. The Align string and whether this is
 * the menu scene decide which edge. The object is offset by half of form's local scale, so that
 * form's edge lines up with the boundary. Its own z is kept.
 */
using UnityEngine;

public class Allign : MonoBehaviour
{
	public string Align;

	
	public GameObject form;

	private static float TempZ;

	public void AlignButton()
	{
		// The z is saved first because ScreenToWorldPoint replaces it, and the second assignment
		// puts it back.
		TempZ = transform.position.z;
		if (MenuManager.IsMenuScene)
		{
			// In the menu scene, only the lowercase keys "leftup" and "leftdown" match, and the
			// corner comes from the main camera.
			if (Align == "leftup")
			{
				transform.position = Camera.main.ScreenToWorldPoint(new Vector2(0f, Screen.height));
				transform.position = new Vector3(transform.position.x + form.transform.localScale.x / 2f, transform.position.y - form.transform.localScale.y / 2f, TempZ);
			}
			else if (Align == "leftdown")
			{
				transform.position = Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f));
				transform.position = new Vector3(transform.position.x + form.transform.localScale.x / 2f, transform.position.y + form.transform.localScale.y / 2f, TempZ);
			}
		}
		else if (Align == "leftUp")
		{
			// The x is the CameraSizeXY2 x minus half the width, minus a further 0.2 inset.
			transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - form.transform.localScale.x / 2f - 0.2f, ScreenEngine.CameraSizeXY1.y - form.transform.localScale.y / 2f, TempZ);
		}
		else if (Align == "leftDown")
		{
			transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - form.transform.localScale.x / 2f, ScreenEngine.CameraSizeXY2.y + form.transform.localScale.y / 2f, TempZ);
		}
	}

	private void Start()
	{
		AlignButton();
	}
}
