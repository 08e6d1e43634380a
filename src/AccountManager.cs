/*
 * Keeps the player's local progress in PlayerPrefs and reconciles it with PlayFab after a Facebook
 * login. Login starts a LoginAttempt. Its success runs OnSuccessfulLogin and its failure runs
 * OfflineStartUp. Those paths merge server values into local ones, may run a one-off migration
 * save, and then send the player to the game or the map through the two callbacks that Login
 * stored. OnSuccessfulLogin also fetches the friends list and builds two parallel LifeRequest
 * lists, which LoadAndParseRequests fills from locally stored request ids and from the player's
 * Graph API app requests. Save later pushes local values to the server, but only once
 * IsDataMigrated is set.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Facebook.Unity;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine.SceneManagement;

public class AccountManager
{
    #region Singleton Getter
    /// <summary>
    /// Created eagerly with the class, and the constructor is private, so every caller shares this
    /// one instance along with its login, save and request state.
    /// </summary>
    private static AccountManager instance = new AccountManager();
    public static AccountManager Instance { get { return instance; } }
    #endregion

    #region Public playerPref keys
    const string PLAYER_FIRST_PLAY_KEY = "FirstPlay3";
    public const string PLAYER_GEMS_KEY = "Gems";
    public const string PLAYER_LAST_OPENED_LEVEL_KEY = "lastOpenedLevel";
    public const string PLAYER_STAR_COUNT_KEY_FORMAT = "Level.{0:000}.StarsCount";
    public const string PLAYER_remove_ads = "remove_ads";

    /// <summary>
    /// An absent key reads as 0, so a fresh install counts as first play. The setter stores 0 for
    /// true and 5 for false, and any non-zero value reads as false.
    /// </summary>
    public bool IsFirstPlay { get { 
            int sortOrderIndex = PlayerPrefs.GetInt (PLAYER_FIRST_PLAY_KEY); 
            return sortOrderIndex == 0;
        }
        private set {
            int sortOrderIndex = (value == true) ? 0 : 5; 
            PlayerPrefs.SetInt(PLAYER_FIRST_PLAY_KEY, sortOrderIndex);
        }
    }

    const string PLAYER_DATA_MIGRATED_KEY = "DataMigration";

    /// <summary>
    /// Stored as 1 for true and 0 for false. A missing key reads as 0, so data counts as not
    /// migrated until a full save succeeds or an existing-account login sets it.
    /// </summary>
    public bool IsDataMigrated {
        get {
            int isMigrated = PlayerPrefs.GetInt(PLAYER_DATA_MIGRATED_KEY);
            return isMigrated == 1;
        }
        set {
            int setIsMigrated = (value == true) ? 1 : 0;
            PlayerPrefs.SetInt(PLAYER_DATA_MIGRATED_KEY, setIsMigrated);
        }
    }

    /// <summary>
    /// Plain PlayerPrefs integer that reads 0 when unset. A login only raises it to a larger server
    /// value, and SaveAttempt uploads it as one of its fixed keys.
    /// </summary>
    public int remove_ads
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYER_remove_ads);
        }
        set
        {
            PlayerPrefs.SetInt(PLAYER_remove_ads, value);
        }
    }


    /// <summary>
    /// Reads 0 when unset. A login merge keeps the larger of this and the server's value.
    /// </summary>
    public int PlayerGems
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYER_GEMS_KEY);
        }

        set
        {
            PlayerPrefs.SetInt(PLAYER_GEMS_KEY, value);
        }
    }
    /// <summary>
    /// Also bounds the star keys: both the login merge and SaveAttempt walk levels 1 through this
    /// value.
    /// </summary>
    public int LastOpenedLevel
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYER_LAST_OPENED_LEVEL_KEY);
        }

        set
        {
            PlayerPrefs.SetInt(PLAYER_LAST_OPENED_LEVEL_KEY, value);
        }
    }

    /// <summary>
    /// The {0:000} format pads to at least three digits: level 7 gives "Level.007.StarsCount" and
    /// level 1234 gives "Level.1234.StarsCount".
    /// </summary>
    public string GetStarCountKeyByLevel(int level)
    {
        string starCountKey = string.Format(PLAYER_STAR_COUNT_KEY_FORMAT, level);
        return starCountKey;
    }
    public int GetStarCountByLevel(int level)
    {
        string starCountKey = GetStarCountKeyByLevel(level);
        // A level that was never given a star count reads as 0.
        int starCount = PlayerPrefs.GetInt(starCountKey, 0);
        return starCount;
    }
    public void SetStarCountByLevel(int level, int starCount)
    {
        string starCountKey = GetStarCountKeyByLevel(level);
        PlayerPrefs.SetInt(starCountKey, starCount);
    }
    #endregion

    #region Login + Save
    // Current Login State
    private LoginAttempt _loginAttempt;
    /// <summary>
    /// Set by the friends-list callback in OnSuccessfulLogin. LoadAndParseRequests walks its
    /// Friends, so this must be set before that runs.
    /// </summary>
    public GetFriendsListResult _friendsListResult;
    private Action _gotoGameCallback;
    /// <summary>
    /// Cleared by ContinueExistingGame on first use, while the game callback stays set.
    /// </summary>
    private Action _gotoMapCallback;
    /// <summary>
    /// Both lists are filled in OnSuccessfulLogin. LifeRequests records friends' requests addressed
    /// to this player. MyLifeRequests records this player's own requests, marked from local ids and
    /// from friends' replies.
    /// </summary>
    public List<LifeRequest> LifeRequests = new List<LifeRequest>();
    public List<LifeRequest> MyLifeRequests = new List<LifeRequest>();
    /// <summary>
    /// Raised by UpdateRequestCount at the end of each parse of app requests.
    /// </summary>
    public Action RequestCountUpdated;

    // Current Save State
    private SaveAttempt _saveAttempt;

    // Private constructor used to setup singleton above
    private AccountManager()
    {

    }

    public void Login(Action gotoGameCallback, Action gotoMapCallback)
    {
        // Refuses to start while the current attempt's state forbids a new login. Otherwise it
        // replaces both callbacks and the attempt, so each retry begins a fresh two-step login.
        if(_loginAttempt != null && AccountLoginStateUtils.CanLogin(_loginAttempt.LoginState) == false)
        {
            Debug.LogWarning(string.Format("{0}.Login(), Can't login with state = '{1}'", ToString(), _loginAttempt.LoginState.ToString()));
            return;
        }

        _gotoGameCallback = gotoGameCallback;
        _gotoMapCallback = gotoMapCallback;

        // A failed login falls back to OfflineStartUp, so the player still reaches the game or the
        // map from local data.
        _loginAttempt = new LoginAttempt(OnSuccessfulLogin, OfflineStartUp);
        _loginAttempt.BeginLogin();
    }

    public void Save()
    {
        // Nothing is uploaded until IsDataMigrated is true, so local values can't overwrite the
        // account before a login has reconciled them. OfflineStartUp clears the flag, which blocks
        // saves until a later login.
        if(Instance.IsDataMigrated == false) { Debug.Log("dayta migesda");return; }
        // Only create an attempt object if necessary (keep if for as long as possible in case of retries)
        if(null == _saveAttempt)
        {
            _saveAttempt = new SaveAttempt();
        }

        // While a save is still sending blocks, this only queues a resave. SaveAttempt starts that
        // resave once the current chain fully succeeds, and drops it if the chain fails.
        if(AccountSaveStateUtils.CanSave(_saveAttempt.SaveState) == true)
        {
            Debug.Log(string.Format("{0}.Save(), {1}", ToString(), "Saving the user's current data out to the backend."));
            _saveAttempt.BeginSave();
        }
        else
        {
            Debug.Log(string.Format("{0}.Save(), {1}", ToString(), "Already saving data. Will do a resave after."));
            _saveAttempt.QueueResave();
        }
    }

    public Dictionary<string, string> GetLocalRequests()
    {
        // PlayerPrefs ile kayıtlı requestleri friendId_requestId olarak aş.
        string data = PlayerPrefs.GetString(AccessToken.CurrentAccessToken.UserId + "_RequestId");
        // The stored format is comma-separated friendId_requestId pairs under a key built from the
        // current Facebook user id, so a current access token is required. "111_aaa,222_bbb"
        // yields {111: aaa, 222: bbb}, and an empty or missing string yields an empty dictionary.
        List<string> requestListData = new List<string>();
        if (!string.IsNullOrEmpty(data))
        {
            requestListData = data.Split(',').ToList();
        }
        Dictionary<string, string> requestData = new Dictionary<string, string>();
        foreach (string requestId in requestListData)
        {
            // Only the first two underscore-separated parts are used, and Dictionary.Add throws if
            // the same friend id appears twice.
            string[] parts = requestId.Split('_');
            requestData.Add(parts[0], parts[1]);
        }
        return requestData;
    }
    public void SetLocalRequests(Dictionary<string, string> requestData)
    {
        List<string> data = new List<string>();
        foreach (var userRequestData in requestData)
        {
            data.Add(userRequestData.Key + "_" + userRequestData.Value);
        }
        // Each joined string is unique because dictionary keys are, so IndexOf finds the string's
        // own position and commas go only between entries. For example, {111: aaa, 222: bbb}
        // becomes "111_aaa,222_bbb".
        StringBuilder save = new StringBuilder();
        foreach (string str in data)
        {
            save.Append(str);
            if (data.IndexOf(str) < data.Count - 1)
            {
                save.Append(",");
            }
        }
        // Written under the same per-user key that GetLocalRequests reads, replacing the whole
        // stored list.
        PlayerPrefs.SetString(AccessToken.CurrentAccessToken.UserId + "_RequestId", save.ToString());
    }

    public void UpdateRequestCount()
    {
        if(RequestCountUpdated != null) RequestCountUpdated();
    }

    public void LoadAndParseRequests(Action afterParseCallback)
    {
        // The local pass runs first: each friend with a stored request id gets AskFor on their
        // MyLifeRequests entry. The Graph results below arrive later and can overwrite that entry
        // with Receive.
        Dictionary<string, string> requestData  = Instance.GetLocalRequests();
        foreach (FriendInfo friendInfo in _friendsListResult.Friends)
        {
            if (friendInfo != null && friendInfo.FacebookInfo != null && !string.IsNullOrEmpty(friendInfo.FacebookInfo.FacebookId) && requestData.ContainsKey(friendInfo.FacebookInfo.FacebookId))
            {
                LifeRequest myRequestData = MyLifeRequests.Find(x => x.FacebookInfo.FacebookId == friendInfo.FacebookInfo.FacebookId);
                myRequestData.RequestType = EMessageMode.AskFor;
                myRequestData.RequestId = requestData[friendInfo.FacebookInfo.FacebookId];
            }
        }
        FacebookDelegate<IGraphResult> graphCallback = delegate (IGraphResult result)
        {
            // Only requests addressed to the current Facebook user that carry a sender and an id
            // are used. The message text decides which list and which state change.
            if (result.ResultDictionary.ContainsKey("data") && result.ResultDictionary["data"] != null) {
                foreach (IDictionary<string, object> data in (IEnumerable)result.ResultDictionary["data"])
                {
                    if (data.ContainsKey("to"))
                    {
                        IDictionary<string, object> sendData = (Dictionary<string, object>)data["to"];
                        if ((string)sendData["id"] == AccessToken.CurrentAccessToken.UserId && data.ContainsKey("from"))
                        {
                            IDictionary<string, object> fromData = (Dictionary<string, object>)data["from"];
                            string fromId = (string)fromData["id"];
                            if (data.ContainsKey("id"))
                            {
                                string requestId = data["id"] as string;
                                string message = (string)data["message"];
                                switch (message)
                                {
                                    // A friend asking this player for a life marks that friend's
                                    // LifeRequests entry as Request, storing the Graph request id.
                                    case MessageTypes.REQUEST_LIFE_MESSAGE:
                                        LifeRequest request = LifeRequests.Find(x => x.FacebookInfo.FacebookId == fromId);
                                        request.RequestType = EMessageMode.Request;
                                        request.RequestId = requestId;
                                        break;
                                    case MessageTypes.GIVE_LIFE_MESSAGE:
                                        // A gift counts as a reply only when the sender is in the
                                        // local request ids, that is, when this player had asked
                                        // them. It turns that AskFor entry into Receive.
                                        if (requestData.ContainsKey(fromId))
                                        {
                                            LifeRequest requestDa = MyLifeRequests.Find(x => x.FacebookInfo.FacebookId == fromId);
                                            requestDa.RequestType = EMessageMode.Receive;
                                            requestDa.RequestId = requestId;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // Runs after every completed query, even when the response holds no data.
            if (afterParseCallback != null) afterParseCallback();
            UpdateRequestCount();
        };
        const string apiPath = "/me/apprequests";
        const HttpMethod method = HttpMethod.GET;
        IDictionary<string, string> formData = null;
        // When Facebook isn't logged in, the query isn't sent, and neither afterParseCallback nor
        // UpdateRequestCount runs.
        if (FB.IsLoggedIn)
        {
            FB.API(apiPath, method, graphCallback, formData);
        }
    }

    /// <summary>
    /// Called when user is successfully authenticated with both Facebook and PlayFab.
    /// </summary>
    private void OnSuccessfulLogin()
    {
        Debug.Log(string.Format("{0}.OnSuccessfulLogin(), {1}", ToString(), "Trying to get the player's friend list."));
        // Both lists are rebuilt on every login so that entries from a previous login don't
        // remain. They gain entries only when the friends list arrives.
        LifeRequests.Clear();
        MyLifeRequests.Clear();
        // The friends list arrives through a callback. The data reconciliation below doesn't wait
        // for it, so navigation can happen before the request lists are filled.
        PlayFabClientAPI.GetFriendsList(new GetFriendsListRequest(),
        (GetFriendsListResult friendsListResult) => {
            _friendsListResult = friendsListResult;
            if (friendsListResult != null && friendsListResult.Friends != null && friendsListResult.Friends.Count > 0)
            {
                foreach(var friendInfo in friendsListResult.Friends)
                {
                    if(friendInfo != null && friendInfo.FacebookInfo != null && !string.IsNullOrEmpty(friendInfo.FacebookInfo.FacebookId))
                    {
                        Debug.Log(string.Format("<color=#FF00FF>{0}.OnSuccessfulLogin() success callback, friendInfo.FacebookInfo.FacebookId = {1}</color>", ToString(), friendInfo.FacebookInfo.FacebookId));

                        // Both lists get one entry per valid friend, sharing the same FacebookInfo
                        // and holding no request yet, so later lookups by Facebook id find a match
                        // in either list.
                        LifeRequests.Add(new LifeRequest
                        {
                            FacebookInfo = friendInfo.FacebookInfo,
                            RequestId = null,
                            RequestType = EMessageMode.None
                        });
                        MyLifeRequests.Add(new LifeRequest
                        {
                            FacebookInfo = friendInfo.FacebookInfo,
                            RequestId = null,
                            RequestType = EMessageMode.None
                        });
                    }
                    else
                    {
                        Debug.Log(string.Format("<color=#FF00FF>{0}.OnSuccessfulLogin() success callback, you've got a no good friend.</color>", ToString()));
                    }
                }
                // Parsing runs only when at least one friend exists. With no friends, or when the
                // request fails, the lists stay empty and RequestCountUpdated isn't raised.
                LoadAndParseRequests(null);
            }
            else
            {
                Debug.Log(string.Format("<color=#FFFFFF>{0}.OnSuccessfulLogin() success callback, {1}</color>", ToString(), "You've got no friends I guess?"));
            }
        },
        (PlayFabError error) => {
            Debug.Log(string.Format("<color=#FF0000>{0}.GetFriendsList(), {1}</color>", ToString(), "Failure!"));
            Debug.LogWarning(string.Format("<color=#FFFF00>{0}.OnSuccessfulLogin() failure callback, failed to get friend's list, playFabError = '{1}'</color>", ToString(), error.ToString()));
        }, null);

        // We've just authenticated the user, check to see if the user is new to the backend or not.
        if (_loginAttempt.UserLoginResult.NewlyCreated == true)
        {
            // A newly created server account receives the local progress through a one-off
            // migration save. That save uses its own SaveAttempt, separate from the one Save
            // reuses.
            Debug.Log(string.Format("{0}.OnSuccessfulLogin() -> MigrateUserDataToPlayFab(), new user on the backend, IsFirstPlay = {1}, IsDataMigrated = {2}", ToString(), LogUtil.BoolToColoredUnityString(IsFirstPlay), LogUtil.BoolToColoredUnityString(IsDataMigrated)));

            if (IsFirstPlay == true)
            {
                PlayerPrefs.SetInt("Lifes", 5);
                InitScriptName.InitScript.Lifes = 5;
            }

            // Success and failure both go on to StartGame, so a failed upload doesn't block play.
            // Only a successful upload sets IsDataMigrated.
            Action saveSuccessCallback = () =>
            {
                Debug.Log(string.Format("{0}.OnSuccessfulLogin() -> MigrateUserDataToPlayFab(), {1}", ToString(), "Player data migration successful!"));
                StartGame();
            };
            Action saveFailureCallback = () =>
            {
                Debug.LogWarning(string.Format("<color=#FF00FF>{0}.OnSuccessfulLogin() -> MigrateUserDataToPlayFab(), {1}</color>", ToString(), "Failed to migrate data."));
                StartGame();
            };

            SaveAttempt migrationSave = new SaveAttempt(saveSuccessCallback, saveFailureCallback);
            migrationSave.BeginSave();
        }
        else
        {
            // Existing user, either they have done migration before or just started playing on client
            if (IsDataMigrated == true || IsFirstPlay == true)
            {
                // Either way the flag ends up true, so later Save calls are allowed without a
                // migration upload.
                if (IsFirstPlay == true)
                {
                    // Fresh install, just mark data as migrated without bothering to save
                    IsDataMigrated = true;
                }
                else
                {
                    IsDataMigrated = true;
                }

                Debug.Log(string.Format("{0}.OnSuccessfulLogin() -> MigrateUserDataToPlayFab(), existing user on the backend, IsFirstPlay = {1}, IsDataMigrated = {2}", ToString(), LogUtil.BoolToColoredUnityString(IsFirstPlay), LogUtil.BoolToColoredUnityString(IsDataMigrated)));

                // Navigation happens before the merge below, so the map may open with local values
                // that the merge then raises.
                ContinueExistingGame();

                int gems = ServerValue(PLAYER_GEMS_KEY);
                int removeAds = ServerValue(PLAYER_remove_ads);
                int lastlevel = ServerValue(PLAYER_LAST_OPENED_LEVEL_KEY);

                // Gems, remove_ads and the last level each keep the larger of the local and server
                // values. Local 30 gems with 50 on the server becomes 50, while local 80 stays 80.
                if (gems > PlayerGems)
                {
                    PlayerGems = gems;
                    PlayerGems = int.Parse(_loginAttempt.UserDataResult.Data[PLAYER_GEMS_KEY].Value);
                }
                // InitScript.Gems is updated only when the active scene is neither "menu" nor
                // "game".
                if(SceneManager.GetActiveScene().name != "menu")
                {
                     if(SceneManager.GetActiveScene().name != "game")
                        InitScriptName.InitScript.Gems = PlayerGems;
                }
                if (lastlevel > LastOpenedLevel)
                {
                    LastOpenedLevel = lastlevel;
                    LastOpenedLevel = int.Parse(_loginAttempt.UserDataResult.Data[PLAYER_LAST_OPENED_LEVEL_KEY].Value);
                }
                if (removeAds > remove_ads)
                {
                    remove_ads = removeAds;
                    remove_ads = int.Parse(_loginAttempt.UserDataResult.Data[PLAYER_remove_ads].Value);
                }

                // Star counts go the other way. For levels 1 through the merged LastOpenedLevel, a
                // parseable server value replaces the local one even if it is lower, and levels
                // the server lacks keep their local count.
                for (int i = 1; i <= LastOpenedLevel; i++)
                {
                    string starCountKey = GetStarCountKeyByLevel(i);

                    int starCount;
                    if (_loginAttempt.UserDataResult.Data.ContainsKey(starCountKey) && int.TryParse(_loginAttempt.UserDataResult.Data[starCountKey].Value, out starCount))
                    {
                        SetStarCountByLevel(i, starCount);

                        Debug.Log(string.Format("{0}.OnSuccessfulLogin(), levelIndex = {1}, starCount = {2}", ToString(), i.ToString(), starCount.ToString()));
                    }
                }
            }
            else
            {
                // Start on level we were on last time with server as true source
                ContinueExistingGame();

                // Local progress exists but was never confirmed as migrated, so the same merge
                // runs and the merged values are then uploaded.
                int gems = ServerValue(PLAYER_GEMS_KEY);
                int removeAds = ServerValue(PLAYER_remove_ads);
                int lastlevel = ServerValue(PLAYER_LAST_OPENED_LEVEL_KEY);

                if (gems > PlayerGems)
                {
                    PlayerGems = gems;
                    PlayerGems = int.Parse(_loginAttempt.UserDataResult.Data[PLAYER_GEMS_KEY].Value);
                }
                if (SceneManager.GetActiveScene().name != "menu")
                {
                    if (SceneManager.GetActiveScene().name != "game")
                        InitScriptName.InitScript.Gems = PlayerGems;
                }
                if (lastlevel > LastOpenedLevel)
                {
                    LastOpenedLevel = lastlevel;
                    LastOpenedLevel = int.Parse(_loginAttempt.UserDataResult.Data[PLAYER_LAST_OPENED_LEVEL_KEY].Value);
                }
                if (removeAds > remove_ads)
                {
                    remove_ads = removeAds;
                    remove_ads = int.Parse(_loginAttempt.UserDataResult.Data[PLAYER_remove_ads].Value);
                }

                for (int i = 1; i <= LastOpenedLevel; i++)
                {
                    string starCountKey = GetStarCountKeyByLevel(i);

                    int starCount;
                    if (_loginAttempt.UserDataResult.Data.ContainsKey(starCountKey) && int.TryParse(_loginAttempt.UserDataResult.Data[starCountKey].Value, out starCount))
                    {
                        SetStarCountByLevel(i, starCount);

                        Debug.Log(string.Format("{0}.OnSuccessfulLogin(), levelIndex = {1}, starCount = {2}", ToString(), i.ToString(), starCount.ToString()));
                    }
                }

                Debug.Log(string.Format("{0}.OnSuccessfulLogin() -> MigrateUserDataToPlayFab(), client claims to have progress, IsFirstPlay = {1}, IsDataMigrated = {2}", ToString(), LogUtil.BoolToColoredUnityString(IsFirstPlay), LogUtil.BoolToColoredUnityString(IsDataMigrated)));

                // ContinueExistingGame was already called above, so these callbacks find the map
                // callback cleared and don't navigate again.
                Action saveSuccessCallback = () =>
                {
                    Debug.Log(string.Format("{0}.OnSuccessfulLogin() -> MigrateUserDataToPlayFab(), {1}", ToString(), "Player data migration successful!"));
                    ContinueExistingGame();
                };

                Action saveFailureCallback = () =>
                {
                    Debug.LogWarning(string.Format("<color=#FF00FF>{0}.OnSuccessfulLogin() -> MigrateUserDataToPlayFab(), {1}</color>", ToString(), "Failed to migrate data."));
                    ContinueExistingGame();
                };

                // Its success sets IsDataMigrated, which allows later Save calls. A failure leaves
                // the flag false, so the next login to an existing account takes this branch
                // again.
                SaveAttempt migrationSave = new SaveAttempt(saveSuccessCallback, saveFailureCallback);
                migrationSave.BeginSave();
            }
        }
    }
    private void OfflineStartUp()
    {
        Debug.Log(string.Format("<color=#FF7f00>{0}.OfflineStartUp(), IsFirstPlay = {1}, IsDataMigrated = {2}</color>", ToString(), LogUtil.BoolToColoredUnityString(IsFirstPlay), LogUtil.BoolToColoredUnityString(IsDataMigrated)));

        // Reached on any login failure. A first-time player still starts a new game from local
        // values, but IsFirstPlay stays true, so the next login still treats the install as fresh.
        if (IsFirstPlay == true)
        {
            Instance.LastOpenedLevel = PlayerPrefs.GetInt(PLAYER_LAST_OPENED_LEVEL_KEY);
            StartNewGame();
        }
        else
        {
            // Use whatever progress has been saved offline
            if (IsDataMigrated == true)
            {
                // Kullanıcı giriş yaparsa, o kullanıcı hesabına bağlanıyoruz.
                IsDataMigrated = false;
            }

            // Clearing IsDataMigrated above blocks Save while offline. It also sends the next
            // successful login to an existing account down the merge-and-upload branch.
            ContinueExistingGame();
        }
    }
    private void StartGame()
    {
        if (IsFirstPlay == true)
        {
            StartNewGame();
            // The game callback runs before the flag is written, so it still sees IsFirstPlay as
            // true. Writing 5 stores the same value as IsFirstPlay = false.
            PlayerPrefs.SetInt(PLAYER_FIRST_PLAY_KEY, 5);
        }
        else
        {
            ContinueExistingGame();
        }
    }
    private void StartNewGame()
    {
        // Unlike the map callback, this one isn't cleared, so each call invokes it again.
        if (_gotoGameCallback != null) { _gotoGameCallback(); }
    }
    /// <summary>
    /// The number the server holds under this key for the player logging in, or 0 when it holds none.
    /// </summary>
    private int ServerValue(string key)
    {
        UserDataRecord record;
        // A record of "50" yields 50 and an absent key yields 0. int.Parse throws when the stored
        // text isn't an integer, and UserDataResult must already be set by a successful login.
        return _loginAttempt.UserDataResult.Data.TryGetValue(key, out record) ? int.Parse(record.Value) : 0;
    }
    /// <summary>
    /// Goes to the map once for each login, even when a migration save finishes after.
    /// </summary>
    private void ContinueExistingGame()
    {
        Action gotoMap = _gotoMapCallback;
        // Cleared before the call, so a call made from inside the callback also finds null.
        _gotoMapCallback = null;
        if (gotoMap != null) { gotoMap(); }
    }
    #endregion
}
