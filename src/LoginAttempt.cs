/*
 * Runs one two-step PlayFab login: it signs in with the current Facebook token, creating the
 * account if needed, and then fetches the player's user data. LoginState moves from None to
 * Step1_UserLogin to Step2_RetriveUserData, or to LoginFailed when either request fails. The
 * success callback runs only after both results are stored, so the caller can read UserLoginResult
 * and UserDataResult inside it. Either failure runs the failure callback instead.
 */
using UnityEngine;
using System;
using PlayFab;
using PlayFab.ClientModels;
using Facebook.Unity;

public class LoginAttempt
{
    private readonly Action _loginSuccess;
    public string playfabIdd;
    private readonly Action _loginFailure;
    public string playfabcık;
    public LoginAttempt(Action loginSuccess, Action loginFailure)
    {
        _loginSuccess = loginSuccess;
        _loginFailure = loginFailure;
        LoginState = AccountLoginState.None;
    }

    public PlayFab.ClientModels.LoginResult UserLoginResult { get; private set; }
    public GetUserDataResult UserDataResult { get; private set; }
    public AccountLoginState LoginState { get; private set; }

    // --- Start Login
    public void BeginLogin()
    {
        LoginState = AccountLoginState.Step1_UserLogin;

        // When Facebook isn't logged in, nothing is sent and neither callback runs, and LoginState
        // stays Step1_UserLogin.
        if (FB.IsLoggedIn == true)
        {
            Debug.Log(string.Format("<color=#0000FF>{0}.BeginLogin(), FB.IsLoggedIn = {1}, Facebook.Unity.AccessToken.CurrentAccessToken.UserId = {2}</color>",
ToString(),
FB.IsLoggedIn,
Facebook.Unity.AccessToken.CurrentAccessToken.UserId));

            LoginWithFacebookRequest loginWithFacebookRequest = new LoginWithFacebookRequest
            {
                AccessToken = Facebook.Unity.AccessToken.CurrentAccessToken.TokenString,
                CreateAccount = true
            };

            PlayFabClientAPI.LoginWithFacebook(loginWithFacebookRequest, OnLoginComplete, OnLoginError);
        }
    }

    private void OnLoginError(PlayFabError playFabError)
    {
        Debug.LogWarning(string.Format("{0}.OnLoginError(), {1}", ToString(), playFabError.ToString()));
        LoginState = AccountLoginState.LoginFailed;
        HandleLoginFailure();
    }

    //Function represent for LoginSuccess (Giriş Başarılı)
    public void OnLoginComplete(PlayFab.ClientModels.LoginResult loginResult)
    {
        UserLoginResult = loginResult;
        Debug.Log(string.Format("{0}.OnLoginComplete(), playerId={1}", ToString(), loginResult.PlayFabId));
        playfabcık = loginResult.PlayFabId;
        // The PlayFab id is also kept in PlayerPrefs under "playfabid".
        PlayerPrefs.SetString("playfabid", playfabcık);
        LoginState = AccountLoginState.Step2_RetriveUserData;
        PlayFabClientAPI.GetUserData(new GetUserDataRequest(), OnUserDataSuccess, OnUserDataFailure);
    }

    private void OnUserDataFailure(PlayFabError playFabError)
    {
        Debug.LogWarning(string.Format("{0}.OnUserDataFailure(), {1}", ToString(), playFabError.ToString()));
        LoginState = AccountLoginState.LoginFailed;
        HandleLoginFailure();
    }

    private void OnUserDataSuccess(GetUserDataResult userDataResult)
    {
        // Stored before the success callback runs, because that callback reads both this and
        // UserLoginResult.
        UserDataResult = userDataResult;

        if (_loginSuccess != null)
        {
            _loginSuccess();
        }
    }

    /// <summary>
    /// Wether new user, or something went wrong we're going to continue and on the game automatically.
    /// </summary>
    private void HandleLoginFailure()
    {
        if (_loginFailure != null)
        {
            _loginFailure();
        }
    }
}
