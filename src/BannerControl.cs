/*
 * Drives one shared static banner state through showing on top or bottom, hiding and deleting.
 * Show requests set UP or DOWN. A plain hide moves to a hide state. A delete enters Busy and
 * stamps the time, and Update waits 1.5 s of real time before freeing the state and replaying the
 * queued NextStatus. On resume after the first pause callback, it records a timer and may call
 * PlayHavenControl.CallPlace(3).
 */
using UnityEngine;

public class BannerControl : MonoBehaviour
{
	public enum Status
	{
		Free,
		UP,
		DOWN,
		Busy,
		hideUP,
		hideDOWN
	}

	private bool firststart = true;

	private static Status Advertisementflag;

	private static Status NextStatus = Status.Free;

	private static bool bannerflag;

	private static float t1;

	private static float t2;

	public static bool FlagonPause;

	private static bool NoPlayHavenOnResume;

	public static bool IsAd()
	{
		// Ads count as active when any of the three MenuManager conditions holds and no in-app
		// purchase was made. Every public banner call returns early otherwise.
		return (!MenuManager.Version || MenuManager.SPUbool || MenuManager._AdAlways) && !MenuManager.wasAnyInAppPurch;
	}

	public static void BannerUpShow(bool UP)
	{
		if (!IsAd())
		{
			return;
		}
		if (Advertisementflag == Status.Free)
		{
			if (UP)
			{
				Advertisementflag = Status.UP;
			}
			else
			{
				Advertisementflag = Status.DOWN;
			}
		}
		else if (Advertisementflag == Status.hideDOWN && !UP)
		{
			Advertisementflag = Status.DOWN;
		}
		else if (Advertisementflag == Status.hideUP && UP)
		{
			Advertisementflag = Status.UP;
		}
		else if (Advertisementflag == Status.Busy)
		{
			if (UP)
			{
				NextStatus = Status.UP;
			}
			else
			{
				NextStatus = Status.DOWN;
			}
		}
		// Switching sides goes through a delete. For example, with the flag at DOWN, a call to
		// BannerUpShow(true) queues UP and sets Busy. About 1.5 s later, Update sets Free and
		// replays the request, which ends in UP.
		if (UP && Advertisementflag == Status.DOWN)
		{
			NextStatus = Status.UP;
			BannerUpHide(Del: true);
		}
		if (!UP && (Advertisementflag == Status.UP || Advertisementflag == Status.hideUP))
		{
			NextStatus = Status.DOWN;
			BannerUpHide(Del: true);
		}
	}

	public static void BannerUpHide(bool Del)
	{
		if (!IsAd())
		{
			return;
		}
		if (Del)
		{
			// A delete from Free or Busy leaves the state and the timestamp unchanged.
			if (Advertisementflag != Status.Free && Advertisementflag != Status.Busy)
			{
				Advertisementflag = Status.Busy;
				t1 = Time.realtimeSinceStartup;
			}
		}
		else if (Advertisementflag == Status.UP || Advertisementflag == Status.DOWN)
		{
			if (Advertisementflag == Status.UP)
			{
				Advertisementflag = Status.hideUP;
			}
			if (Advertisementflag == Status.DOWN)
			{
				Advertisementflag = Status.hideDOWN;
			}
		}
	}

	private void Awake()
	{
	}

	private void Update()
	{
		if (Advertisementflag != Status.Busy)
		{
			return;
		}
		t2 = Time.realtimeSinceStartup;
		// realtimeSinceStartup ignores Time.timeScale, so the wait runs even when game time is
		// stopped.
		if (t2 - t1 > 1.5f)
		{
			Advertisementflag = Status.Free;
			if (NextStatus == Status.UP)
			{
				BannerUpShow(UP: true);
			}
			if (NextStatus == Status.DOWN)
			{
				BannerUpShow(UP: false);
			}
		}
	}

	public static void SkipPlayHavenOnResume(bool skip)
	{
		NoPlayHavenOnResume = skip;
	}

	private void OnApplicationPause(bool Pause)
	{
		// The first callback only clears firststart, and later resumes do the ad handling.
		if (!Pause && !firststart)
		{
			MenuManager.timerfromrestore = Time.realtimeSinceStartup;
			Debug.Log((Time.realtimeSinceStartup - MenuManager.timerVungle1).ToString());
			if (IsAd() && !FlagonPause && !NoPlayHavenOnResume)
			{
				Debug.Log("Ph: Open");
				PlayHavenControl.CallPlace(3);
			}
		}
		firststart = false;
		if (!Pause)
		{
			FlagonPause = false;
		}
		if (!Pause)
		{
			intro.TimerEveryDayBonus();
		}
		if (!Pause)
		{
			// Suppression covers only one resume, because every resume resets it.
			SkipPlayHavenOnResume(skip: false);
		}
	}
}
