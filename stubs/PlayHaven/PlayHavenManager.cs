// Stand-in of the PlayHaven ad service. There is no service to ask here: every request for a placement's
// content fails. Content that will display comes only from a test's own call.
using System;
using UnityEngine;

public static class PlayHavenManager
{
	public static event Action<string, string> contentRequestFailedEvent;
	public static event Action<bool> contentWillDisplayEvent;

	public static void contentRequest(string placement)
	{
		Debug.Log("PlayHaven: content of " + placement + " asked for");
		if (contentRequestFailedEvent != null) contentRequestFailedEvent(placement, "no ad service");
	}

	// a test's own call: the content asked for will display
	public static void ContentWillDisplay(bool show) { if (contentWillDisplayEvent != null) contentWillDisplayEvent(show); }
}
