using UnityEngine;

/// <summary>
/// No analytics service here: events are written to the log.
/// </summary>
public class AnalyticsManager : PersistentManager<AnalyticsManager>
{
	public void LogEvent(string eventName, string paramName, string paramValue)
	{
		Debug.Log("Analytics: " + eventName + " " + paramName + "=" + paramValue);
	}
}
