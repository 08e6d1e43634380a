// Stand-in for the Facebook SDK for Unity (Facebook.Unity), a sign-in service: logging in succeeds
// for one local player whose id is the environment variable FACEBOOK_USER_ID (default 1000). App
// requests between players are kept in a JSON file whose path is the environment variable
// FACEBOOK_DATA (default: facebook.json in the working folder): FB.API answers "/me/apprequests" with
// those sent to the player, and deletes one by its id; app events go nowhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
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
		IDictionary<string, object> ResultDictionary { get; }
	}
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { string RequestID { get; } }
	public interface ILoginResult : IResult { AccessToken AccessToken { get; } }

	internal sealed class Result : IGraphResult, ILoginResult, IAppRequestResult
	{
		public string RequestID { get; set; }
		public string Error { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
		public AccessToken AccessToken { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; internal set; }
		public string TokenString { get; internal set; }
	}

	public static class FB
	{
		private sealed class SentRequest
		{
			public string Id { get; set; }
			public string Message { get; set; }
			public string From { get; set; }
			public string To { get; set; }
		}

		private static string Path { get { return Environment.GetEnvironmentVariable("FACEBOOK_DATA") ?? "facebook.json"; } }
		private static List<SentRequest> Load()
		{
			return File.Exists(Path) ? JsonSerializer.Deserialize<List<SentRequest>>(File.ReadAllText(Path)) : new List<SentRequest>();
		}
		private static void Store(List<SentRequest> requests) { File.WriteAllText(Path, JsonSerializer.Serialize(requests)); }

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
			AccessToken.CurrentAccessToken = new AccessToken { UserId = LocalUserId, TokenString = "token-" + LocalUserId };
			Result result = new Result { AccessToken = AccessToken.CurrentAccessToken };
			result.ResultDictionary["user_id"] = LocalUserId;
			if (callback != null) Engine.Later(() => callback(result));
		}

		public static void LogOut() { AccessToken.CurrentAccessToken = null; }

		/// <summary>"/me/apprequests" lists the app requests sent to the player; DELETE "/ID" removes one.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			Result result = new Result();
			List<SentRequest> requests = Load();
			if (!IsLoggedIn) result.Error = "An active access token must be used to query information about the current user.";
			else if (method == HttpMethod.DELETE)
			{
				requests.RemoveAll(r => "/" + r.Id == query);
				Store(requests);
				result.ResultDictionary["success"] = true;
			}
			else if (query == "/me/apprequests")
			{
				result.ResultDictionary["data"] = requests.Where(r => r.To == LocalUserId).Select(r => (object)new Dictionary<string, object>
				{
					{ "id", r.Id },
					{ "message", r.Message },
					{ "from", new Dictionary<string, object> { { "id", r.From } } },
					{ "to", new Dictionary<string, object> { { "id", r.To } } },
				}).ToList();
			}
			else result.ResultDictionary["data"] = new List<object>();
			if (callback != null) Engine.Later(() => callback(result));
		}

		/// <summary>Sends the message to each player in to: one request, seen by each as its id and theirs.</summary>
		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			Result result = new Result();
			if (!IsLoggedIn) result.Error = "An active access token must be used to send an app request.";
			else
			{
				List<SentRequest> requests = Load();
				result.RequestID = Guid.NewGuid().ToString("N");
				requests.AddRange(to.Select(id => new SentRequest { Id = result.RequestID + "_" + id, Message = message, From = LocalUserId, To = id }));
				Store(requests);
			}
			if (callback != null) Engine.Later(() => callback(result));
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) { }

		/// <summary>Forgets the login, as a restart of the game does.</summary>
		public static void Reset()
		{
			IsInitialized = false;
			AccessToken.CurrentAccessToken = null;
		}
	}
}
