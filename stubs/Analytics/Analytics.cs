// Stand-ins for the analytics SDKs (AppsFlyer, UnityEngine.Analytics): events go nowhere.
using System.Collections.Generic;

public static class AppsFlyer
{
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>
		/// Unity's CustomEvent returns an AnalyticsResult; this stub returns nothing.
		/// </summary>
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { }
	}
}

namespace UnityEngine.Analytics.Experimental
{
	public static class AnalyticsEvent
	{
		public static void LevelQuit(int levelIndex, string levelName = null, IDictionary<string, object> eventData = null) { }
	}
}
