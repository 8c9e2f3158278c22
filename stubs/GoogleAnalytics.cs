// Stand-in for the Google Analytics plug-in: each hit is written as a log line.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Debug.Log("Analytics session"); }
	public void LogScreen(string title) { Debug.Log("Analytics screen " + title); }
	public void LogEvent(EventHitBuilder builder) { Debug.Log("Analytics event " + builder.category + " " + builder.action); }
}

public class EventHitBuilder
{
	internal string category, action;
	public EventHitBuilder SetEventCategory(string value) { category = value; return this; }
	public EventHitBuilder SetEventAction(string value) { action = value; return this; }
}
