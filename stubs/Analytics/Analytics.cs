// Stand-ins for the analytics SDKs (AppsFlyer, UnityEngine.Analytics): they record the events and
// send nothing.
using System.Collections.Generic;

public static class AppsFlyer
{
	/// <summary>Every event tracked, in order.</summary>
	public static readonly List<string> Events = new List<string>();
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { Events.Add(eventName); }
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled }

	public static class Analytics
	{
		/// <summary>Every custom event sent, in order.</summary>
		public static readonly List<string> Events = new List<string>();
		public static AnalyticsResult CustomEvent(string customEventName) { Events.Add(customEventName); return AnalyticsResult.Ok; }
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) { Events.Add(customEventName); return AnalyticsResult.Ok; }
	}
}

namespace UnityEngine.Analytics.Experimental
{
	public static class AnalyticsEvent
	{
		public static AnalyticsResult LevelQuit(int levelIndex, string levelName = null, IDictionary<string, object> eventData = null)
		{
			Analytics.Events.Add("level_quit");
			return AnalyticsResult.Ok;
		}
	}
}
