// Stand-in of the Vungle video-ad plug-in (VungleAndroid, VungleAndroidManager). There is no ad service
// here: no video is ever available. The two events exist for the game; only a test raises them.
using System;
using UnityEngine;

public static class VungleAndroid
{
	public static bool isVideoAvailable() { return false; }
	public static void playAd(bool incentivized, string user) { Debug.Log("Vungle: no video to play"); }
}

public static class VungleAndroidManager
{
	public static event Action onAdEndEvent;
	public static event Action<double, double> onVideoViewEvent;

	// a test's own calls: a video was watched for so many of its seconds, then it ended
	public static void VideoViewed(double watched, double length) { if (onVideoViewEvent != null) onVideoViewEvent(watched, length); }
	public static void AdEnded() { if (onAdEndEvent != null) onAdEndEvent(); }
}
