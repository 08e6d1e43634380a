using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Facebook wrapper: it initialises Facebook, logs the player in and out, and hands a
/// successful login on to the account, which then logs into PlayFab.
/// </summary>
public class FBLoginDeneme : MonoBehaviour
{
    public static FBLoginDeneme THIS;

    void Awake()
    {
        THIS = this;
    }

    public void CallFBInit()
    {
        if (!FB.IsInitialized)
        {
            FB.Init(OnInitComplete);
        }
    }

    void OnInitComplete()
    {
        FB.ActivateApp();
        // A player who stayed logged in goes on with the account at once.
        if (FB.IsLoggedIn)
        {
            AccountManager.Instance.Login(GotoMap, GotoMap);
        }
    }

    public void CallFBLogin()
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile", "email", "user_friends" }, OnLogin);
    }

    void OnLogin(ILoginResult result)
    {
        if (FB.IsLoggedIn && string.IsNullOrEmpty(result.Error))
        {
            InitScriptName.InitScript.profilePic = Resources.Load<Sprite>("avatar_" + AccessToken.CurrentAccessToken.UserId);
            NetworkManager.PlayerPictureLoaded();
            AccountManager.Instance.Login(GotoMap, GotoMap);
        }
    }

    public void CallFBLogout()
    {
        FB.LogOut();
        InitScriptName.InitScript.profilePic = null;
    }

    /// <summary>
    /// After login the map (re)loads, showing the progress the account brought.
    /// </summary>
    void GotoMap()
    {
        if (SceneManager.GetActiveScene().name != "game")
        {
            SceneManager.LoadScene("map");
        }
    }
}
