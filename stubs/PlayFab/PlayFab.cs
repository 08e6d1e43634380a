// Stand-in for the PlayFab client SDK (PlayFab, PlayFab.ClientModels), the game's server: players
// by Facebook id, each with its user data, kept in a JSON file whose path is the environment variable
// PLAYFAB_DATA (default: playfab.json in the working folder). Callbacks come on the next frame, and a
// call made before login gets an error, as from the real client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
	public enum PlayFabErrorCode { Unknown = 1, ServiceUnavailable = 1123, NotAuthenticated = 1074, AccountNotFound = 1001 }

	public class PlayFabError
	{
		public PlayFabErrorCode Error;
		public string ErrorMessage;
		public override string ToString() { return this.Error + ": " + this.ErrorMessage; }
	}

	public static class PlayFabClientAPI
	{
		private sealed class Player
		{
			public string PlayFabId { get; set; }
			public string FacebookId { get; set; }
			public Dictionary<string, string> Data { get; set; } = new Dictionary<string, string>();
		}

		private static Player current;
		/// <summary>The stand-in's own switch: false makes every call fail as with no connection.</summary>
		public static bool Reachable = true;

		private static bool Unreachable<T>(Action<T> onError, Func<T> error)
		{
			if (Reachable) return false;
			if (onError != null) Engine.Later(() => onError(error()));
			return true;
		}
		private static PlayFabError NoConnection() { return new PlayFabError { Error = PlayFabErrorCode.ServiceUnavailable, ErrorMessage = "Cannot reach the server" }; }
		private static string Path { get { return Environment.GetEnvironmentVariable("PLAYFAB_DATA") ?? "playfab.json"; } }
		private static List<Player> Load()
		{
			return File.Exists(Path) ? JsonSerializer.Deserialize<List<Player>>(File.ReadAllText(Path)) : new List<Player>();
		}
		private static void Store(List<Player> players) { File.WriteAllText(Path, JsonSerializer.Serialize(players)); }

		/// <summary>Ends the session, as a restart of the game does.</summary>
		public static void ForgetLogin() { current = null; }

		private static bool Authenticated(Action<PlayFabError> onError)
		{
			if (Unreachable(onError, NoConnection)) return false;
			if (current != null) return true;
			PlayFabError error = new PlayFabError { Error = PlayFabErrorCode.NotAuthenticated, ErrorMessage = "Must be logged in to call this method" };
			if (onError != null) Engine.Later(() => onError(error));
			return false;
		}

		/// <summary>
		/// Unlike PlayFab, which checks the access token with Facebook, this stub takes the
		/// Facebook id from the text after "token-", and it gives customData back to no callback,
		/// where PlayFab returns it on the result.
		/// </summary>
		public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
		{
			if (Unreachable(errorCallback, NoConnection)) return;
			string facebookId = request.AccessToken != null && request.AccessToken.StartsWith("token-") ? request.AccessToken.Substring(6) : null;
			List<Player> players = Load();
			Player player = players.FirstOrDefault(p => p.FacebookId == facebookId);
			bool created = false;
			if (facebookId == null || (player == null && request.CreateAccount != true))
			{
				PlayFabError error = new PlayFabError { Error = PlayFabErrorCode.AccountNotFound, ErrorMessage = "User not found" };
				if (errorCallback != null) Engine.Later(() => errorCallback(error));
				return;
			}
			if (player == null)
			{
				player = new Player { FacebookId = facebookId, PlayFabId = (0xA000 + players.Count).ToString("X") };
				players.Add(player);
				Store(players);
				created = true;
			}
			current = player;
			LoginResult result = new LoginResult { PlayFabId = player.PlayFabId, NewlyCreated = created };
			if (resultCallback != null) Engine.Later(() => resultCallback(result));
		}

		public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
		{
			if (!Authenticated(errorCallback)) return;
			Player player = Load().First(p => p.PlayFabId == current.PlayFabId);
			GetUserDataResult result = new GetUserDataResult { Data = player.Data.ToDictionary(p => p.Key, p => new UserDataRecord { Value = p.Value }) };
			if (resultCallback != null) Engine.Later(() => resultCallback(result));
		}

		public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
		{
			if (!Authenticated(errorCallback)) return;
			List<Player> players = Load();
			Player player = players.First(p => p.PlayFabId == current.PlayFabId);
			foreach (KeyValuePair<string, string> pair in request.Data ?? new Dictionary<string, string>())
			{
				if (pair.Value == null) player.Data.Remove(pair.Key);
				else player.Data[pair.Key] = pair.Value;
			}
			Store(players);
			UpdateUserDataResult result = new UpdateUserDataResult();
			if (resultCallback != null) Engine.Later(() => resultCallback(result));
		}

		/// <summary>The player's friends: the other players who signed in with Facebook.</summary>
		public static void GetFriendsList(GetFriendsListRequest request, Action<GetFriendsListResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
		{
			if (!Authenticated(errorCallback)) return;
			// Unlike PlayFab, which lists only the player's own friends, this stub counts every
			// other player with a Facebook id as a friend.
			List<FriendInfo> friends = Load().Where(p => p.PlayFabId != current.PlayFabId && !string.IsNullOrEmpty(p.FacebookId))
				.Select(p => new FriendInfo { FacebookInfo = new UserFacebookInfo { FacebookId = p.FacebookId } }).ToList();
			GetFriendsListResult result = new GetFriendsListResult { Friends = friends };
			if (resultCallback != null) Engine.Later(() => resultCallback(result));
		}
	}
}

namespace PlayFab.ClientModels
{
	public class LoginWithFacebookRequest { public string AccessToken; public bool? CreateAccount; }
	public class LoginResult { public string PlayFabId; public bool NewlyCreated; }
	public class GetUserDataRequest { }
	/// <summary>
	/// PlayFab's record also carries LastUpdated and Permission; this stub's holds only Value.
	/// </summary>
	public class UserDataRecord { public string Value; }
	public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }
	public class UpdateUserDataRequest { public Dictionary<string, string> Data; }
	public class UpdateUserDataResult { }
	public class GetFriendsListRequest { }
	public class UserFacebookInfo { public string FacebookId; }
	public class FriendInfo { public UserFacebookInfo FacebookInfo; }
	public class GetFriendsListResult { public List<FriendInfo> Friends; }
}
