using System.Collections.Generic;
using Facebook.Unity;
using InitScriptName;
using PlayFab;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AccountTests : GameScene
{
    void LogInFromTheSettings()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(3);
        Assert.True(Engine.ClickButton("Canvas/SettingsButton"));
        Assert.True(Engine.ClickButton("Canvas/MenuSettings/Image/SettingsContent/FaceBook/Login"));
        Engine.Frames(20);
    }

    /// <summary>The same player on a fresh install: a new PlayerPrefs file, the game started anew.</summary>
    void FreshInstall()
    {
        System.Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", System.IO.Path.Combine(Folder, "prefs2.json"));
        PlayerPrefs.Reload();
        Engine.Reset();
        FB.Reset();
        PlayFabClientAPI.ForgetLogin();
        SeenToday();
    }

    [Fact]
    public void FirstLoginMigratesProgressAndAFreshInstallRestoresIt()
    {
        PlayerPrefs.SetInt("Gems", 55);
        PlayerPrefs.SetInt("lastOpenedLevel", 3);
        PlayerPrefs.SetInt("Level.001.StarsCount", 2);
        PlayerPrefs.SetInt("Level.002.StarsCount", 3);
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Assert.True(GameObject.Find("Canvas/PlayerAvatar/Rooster") != null);
        LogInFromTheSettings();
        Assert.True(FB.IsLoggedIn);
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        // A new account starts with five lives.
        Assert.Equal(5, InitScript.Lifes);
        // The map shows the player's picture instead of the rooster.
        Engine.Seconds(1f);
        Assert.True(GameObject.Find("Canvas/PlayerAvatar/Avatar/Picture").GetComponent<Image>().enabled);
        Assert.True(GameObject.Find("Canvas/PlayerAvatar/Rooster") == null);

        FreshInstall();
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
        LogInFromTheSettings();
        Engine.Frames(10);
        Assert.Equal(55, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(55, InitScript.Gems);
        Assert.Equal(3, PlayerPrefs.GetInt("lastOpenedLevel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level.002.StarsCount"));
        Assert.Equal(3, GameObject.Find("LevelsMap/Levels/Level2").GetComponent<MapLevel>().StarsCount);
    }

    [Fact]
    public void PausingWhileLoggedInSavesProgressToTheServer()
    {
        LogInFromTheSettings();
        Engine.Frames(10);
        InitScript.Instance.AddGems(12);
        Engine.ApplicationPause(true);
        Engine.Frames(5);
        string server = System.IO.File.ReadAllText(System.IO.Path.Combine(Folder, "playfab.json"));
        Assert.Contains("\"Gems\":\"12\"", server);
    }

    [Fact]
    public void LoggingOutEndsTheFacebookSession()
    {
        LogInFromTheSettings();
        Assert.True(Engine.ClickButton("Canvas/SettingsButton"));
        Assert.True(Engine.ClickButton("Canvas/MenuSettings/Image/SettingsContent/FaceBookLogout/Logout"));
        Assert.False(FB.IsLoggedIn);
    }

    [Fact]
    public void AFailedLoginFallsBackToOfflinePlay()
    {
        PlayFabClientAPI.Reachable = false;
        PlayerPrefs.SetInt("Gems", 7);
        LogInFromTheSettings();
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.Equal(7, InitScript.Gems);
    }

    [Fact]
    public void ASaveIsNotStartedWhileOneIsRunning()
    {
        SaveAttempt save = new SaveAttempt();
        LogInFromTheSettings();
        Engine.Frames(30);
        save.BeginSave();
        Assert.Equal(AccountSaveState.UpdateRequest_FirstBlock, save.SaveState);
        Assert.False(AccountSaveStateUtils.CanSave(save.SaveState));
        Engine.Frames(5);
        Assert.Equal(AccountSaveState.Success, save.SaveState);
        Assert.True(AccountSaveStateUtils.CanSave(save.SaveState));
    }

    [Fact]
    public void AReceivedLifeRequestShowsOnTheMessagesBadge()
    {
        // A friend who plays too, and the request the friend sent.
        System.Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", "2000");
        LogInFromTheSettings();
        FB.Reset();
        PlayFabClientAPI.ForgetLogin();
        System.Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
        PlayFabClientAPI.FriendFacebookIds.Add("2000");
        FB.Graph["/me/apprequests"] = new Dictionary<string, object>
        {
            { "data", new List<object> { new Dictionary<string, object>
            {
                { "id", "r1" },
                { "message", "I'm out of lives, please send me one!" },
                { "to", new Dictionary<string, object> { { "id", FB.LocalUserId } } },
                { "from", new Dictionary<string, object> { { "id", "2000" } } },
            } } },
        };
        LogInFromTheSettings();
        Engine.Frames(10);
        Assert.Equal("1", GameObject.Find("Canvas/FacebookMessages/Count").GetComponent<Text>().text);
        Assert.True(GameObject.Find("Canvas/FacebookMessages").transform.Find("BreadCrumb").gameObject.activeSelf);
        Assert.True(Engine.ClickButton("Canvas/FacebookMessages/Open"));
        Assert.True(Open("MessagesDialog"));
    }
}
