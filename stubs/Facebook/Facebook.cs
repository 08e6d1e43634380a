// Stand-in for the Facebook SDK for Unity (Facebook.Unity), a sign-in service: logging in succeeds
// for one local player whose id is the environment variable FACEBOOK_USER_ID (default 1000);
// FB.API answers from what the stand-in holds (Graph); app events are recorded, nothing is sent.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}
	public interface IGraphResult : IResult { }
	public interface ILoginResult : IResult { AccessToken AccessToken { get; } }

	internal sealed class Result : IGraphResult, ILoginResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; } = "";
		public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
		public AccessToken AccessToken { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; internal set; }
		public string TokenString { get; internal set; }
		public DateTime ExpirationTime { get; internal set; }
	}

	public static class FB
	{
		/// <summary>What FB.API answers, by query path; a path with nothing here answers an empty "data" list.</summary>
		public static readonly Dictionary<string, Dictionary<string, object>> Graph = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>Every app event logged, in order.</summary>
		public static readonly List<string> LoggedEvents = new List<string>();

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }
		public static string LocalUserId { get { return Environment.GetEnvironmentVariable("FACEBOOK_USER_ID") ?? "1000"; } }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			if (onInitComplete != null) Engine.Later(() => onInitComplete());
		}
		public static void ActivateApp() { }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			if (!IsInitialized) throw new InvalidOperationException("Facebook object is not yet loaded. Did you call FB.Init() ?");
			AccessToken.CurrentAccessToken = new AccessToken { UserId = LocalUserId, TokenString = "token-" + LocalUserId, ExpirationTime = DateTime.Now.AddDays(60) };
			Result result = new Result { AccessToken = AccessToken.CurrentAccessToken, RawResult = "{\"user_id\":\"" + LocalUserId + "\"}" };
			result.ResultDictionary["user_id"] = LocalUserId;
			if (callback != null) Engine.Later(() => callback(result));
		}

		public static void LogOut() { AccessToken.CurrentAccessToken = null; }

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			Result result = new Result();
			if (!IsLoggedIn) result.Error = "An active access token must be used to query information about the current user.";
			else if (Graph.TryGetValue(query, out Dictionary<string, object> held)) result.ResultDictionary = new Dictionary<string, object>(held);
			else result.ResultDictionary["data"] = new List<object>();
			if (callback != null) Engine.Later(() => callback(result));
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			LoggedEvents.Add(logEvent);
		}

		/// <summary>Forgets the login, the answers and the recorded events.</summary>
		public static void Reset()
		{
			IsInitialized = false;
			AccessToken.CurrentAccessToken = null;
			Graph.Clear();
			LoggedEvents.Clear();
		}
	}
}
