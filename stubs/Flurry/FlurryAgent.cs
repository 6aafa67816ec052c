// Stand-in of the Flurry analytics agent: there is no analytics service here; it prints the event.
using UnityEngine;

public class FlurryAgent
{
	public void EndLogEvent(string eventId) { Debug.Log("Flurry: end of " + eventId); }
}
