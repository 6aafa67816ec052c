using System;
using UnityEngine;

public class intro : MonoBehaviour {
	public static float rt1, rt2;
	public static FlurryAgent FlurryAgent = new FlurryAgent();

	public static void TimerEveryDayBonus () {
		rt1 = Time.realtimeSinceStartup;
	}

	// once a calendar day: Message 1 pays the bonus of the days in a row
	public static bool GiveEveryDay () {
		// Counts days since 2000-01-01. The streak grows only when the last claim was yesterday;
		// otherwise Days resets to 0. The same day or an earlier one returns false.
		int today = (int)(DateTime.Today - new DateTime(2000, 1, 1)).TotalDays;
		int last = PlayerPrefs.GetInt("BonusDay", 0);
		if (today <= last) return false;
		Message.Days = today == last + 1 ? PlayerPrefs.GetInt("BonusDays") + 1 : 0;
		PlayerPrefs.SetInt("BonusDay", today);
		PlayerPrefs.SetInt("BonusDays", Message.Days);
		Message.Show(1);
		return true;
	}
}
