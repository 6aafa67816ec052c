using UnityEngine;

public class Allign : MonoBehaviour
{
	public string Align;

	
	public GameObject form;

	private static float TempZ;

	public void AlignButton()
	{
		TempZ = base.transform.position.z;
		if (MenuManager.IsMenuScene)
		{
			if (Align == "leftup")
			{
				base.transform.position = Camera.main.ScreenToWorldPoint(new Vector2(0f, (float)Screen.height));
				base.transform.position = new Vector3(base.transform.position.x + form.transform.localScale.x / 2f, base.transform.position.y - form.transform.localScale.y / 2f, TempZ);
			}
			else if (Align == "leftdown")
			{
				base.transform.position = Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f));
				base.transform.position = new Vector3(base.transform.position.x + form.transform.localScale.x / 2f, base.transform.position.y + form.transform.localScale.y / 2f, TempZ);
			}
		}
		else if (Align == "leftUp")
		{
			base.transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - form.transform.localScale.x / 2f - 0.2f, ScreenEngine.CameraSizeXY1.y - form.transform.localScale.y / 2f, TempZ);
		}
		else if (Align == "leftDown")
		{
			base.transform.position = new Vector3(ScreenEngine.CameraSizeXY2.x - form.transform.localScale.x / 2f, ScreenEngine.CameraSizeXY2.y + form.transform.localScale.y / 2f, TempZ);
		}
	}

	private void Start()
	{
		AlignButton();
	}
}
