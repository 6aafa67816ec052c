/*
 * Makes one level-number button for Select_level. The number is parsed from the object's name and
 * registered with the grandparent Select_level, and a press marks it active. A release starts the
 * MenuManager fade only when this number is active and flag equals 3, after which flag is raised.
 * Nothing happens while Buttonclick.enable is false.
 */
using UnityEngine;

public class Define_Number : MonoBehaviour
{

	MenuManager menuManager;
	public Select_level Select_level;
	int number;
	
	// Use this for initialization
	void Start()
	{
		Select_level = gameObject.transform.parent.parent.GetComponent<Select_level>();
		// Drops the first character and the last four: a name of length 7 gives Substring(1, 2).
		// Those characters must parse as an integer, or Start throws.
		number = int.Parse(gameObject.name.Substring(1, gameObject.name.Length - 5));
		Select_level.AddElement(number,gameObject);
		menuManager = gameObject.transform.root.gameObject.GetComponent<MenuManager>();
	}
	
	// Update is called once per frame
	void Update()
	{
		if(Buttonclick.enable)
		{
			if (ButtonClass.ButtonDown(gameObject))
            {
                Select_level.SetActiveNumber(number);
            }

            if (ButtonClass.ButtonUp(gameObject))
            {
                // flag is raised on every release of any number button, so the test against 3
                // depends on how many releases came before this one.
                if ((Select_level.flag == 3) & (Select_level.ActiveNumber == number))
                {
                    menuManager._currentFadeFlash = FadeFlash.IN;
                    
                }
                Select_level.flag++;
            }
        }
	}
}
