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
    /// <summary>
    /// The frames after the login click let the login finish before the caller asserts anything.
    /// </summary>
    void LogInFromTheSettings()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(3);
        Assert.True(Engine.ClickButton("Canvas/SettingsButton"));
        Assert.True(Engine.ClickButton("Canvas/MenuSettings/Image/SettingsContent/FaceBook/Login"));
        Engine.Frames(20);
    }

    /// <summary>The game stopped, and started anew on a device of its own (a PlayerPrefs file of that
    /// name, kept as saved) by the Facebook player of that id.</summary>
    void OnDevice(string device, string facebookId = null)
    {
        // PlayerPrefs point at a scratch file while the game stops, so nothing written during the
        // reset lands in any device's file; each device file stays as it was last saved.
        System.Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", System.IO.Path.Combine(Folder, "stopped.json"));
        PlayerPrefs.Reload();
        Engine.Reset();
        System.Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", System.IO.Path.Combine(Folder, device + ".json"));
        // A null id removes the variable, so no Facebook player is set unless one is given.
        System.Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", facebookId);
        PlayerPrefs.Reload();
        // Facebook and PlayFab sessions are dropped, so the next login on this device starts anew.
        FB.Reset();
        PlayFabClientAPI.ForgetLogin();
        SeenToday();
    }

    [Fact]
    public void FirstLoginMigratesProgressAndAFreshInstallRestoresIt()
    {
        // This progress is saved before any login, so it is what the first login has to carry to
        // the server.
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

        // The same player on a fresh install.
        OnDevice("fresh");
        // The fresh device starts with no gems, so the 55 after login can only come from the
        // server.
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
        LogInFromTheSettings();
        Engine.Frames(10);
        Assert.Equal(55, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(55, InitScript.Gems);
        Assert.Equal(3, PlayerPrefs.GetInt("lastOpenedLevel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level.002.StarsCount"));
        Assert.Equal(3, GameObject.Find("LevelsMap/Levels/Level2").GetComponent<MapLevel>().StarsCount);

        // An account the server holds no progress for: the device keeps its own.
        System.IO.File.WriteAllText(System.IO.Path.Combine(Folder, "playfab.json"), "[{\"PlayFabId\":\"A000\",\"FacebookId\":\"1000\"}]");
        OnDevice("third");
        PlayerPrefs.SetInt("Gems", 9);
        LogInFromTheSettings();
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.Equal(9, InitScript.Gems);
        // A login that finds no server progress must not log an exception anywhere.
        Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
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
        // The server keeps the value as a string, so the quoted "12" is expected.
        Assert.Contains("\"Gems\":\"12\"", server);
    }

    [Fact]
    public void LoggingOutEndsTheFacebookSessionAndSwapsTheButtons()
    {
        LogInFromTheSettings();
        Assert.True(Engine.ClickButton("Canvas/SettingsButton"));
        Assert.True(Engine.ClickButton("Canvas/MenuSettings/Image/SettingsContent/FaceBookLogout/Logout"));
        Assert.False(FB.IsLoggedIn);
        Assert.True(GameObject.Find("Canvas/MenuSettings/Image/SettingsContent/FaceBook/Login") != null);
        Assert.True(GameObject.Find("Canvas/MenuSettings/Image/SettingsContent/FaceBookLogout/Logout") == null);
    }

    [Fact]
    public void AFailedLoginFallsBackToOfflinePlay()
    {
        // With the server unreachable, the login must still leave the map playable on the device's
        // own progress.
        PlayFabClientAPI.Reachable = false;
        PlayerPrefs.SetInt("Gems", 7);
        LogInFromTheSettings();
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.Equal(7, InitScript.Gems);
    }

    [Fact]
    public void AFriendAskedForALifeSendsOneWhichTheAskerTakes()
    {
        // B plays too; A, out of lives, asks B from the life shop.
        OnDevice("b", "2000");
        LogInFromTheSettings();
        OnDevice("a", "1000");
        LogInFromTheSettings();
        // This spends all five lives, so Play opens the life shop.
        InitScript.Instance.SpendLife(5);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level1"));
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Play"));
        Assert.True(Engine.ClickButton("Canvas/LiveShop/AskFriends"));
        Assert.True(GameObject.Find("Canvas/AskForLivesDialog/Rows/2000") != null);
        Assert.True(Engine.ClickButton("Canvas/AskForLivesDialog/Ask"));
        Engine.Frames(2);

        // B sees the request on the badge and sends a life.
        OnDevice("b", "2000");
        LogInFromTheSettings();
        Assert.Equal("1", GameObject.Find("Canvas/FacebookMessages/Count").GetComponent<Text>().text);
        Assert.True(Engine.ClickButton("Canvas/FacebookMessages/Open"));
        Assert.Equal(MessageTypes.REQUEST_LIFE_MESSAGE, GameObject.Find("Canvas/MessagesDialog/Rows/1000/Message").GetComponent<Text>().text);
        Assert.True(Engine.ClickButton("Canvas/MessagesDialog/Accept"));
        Engine.Frames(2);
        Assert.Equal("", GameObject.Find("Canvas/FacebookMessages/Count").GetComponent<Text>().text);

        // A asks B again, which keeps the life sent, and takes it: one more life, and the badge clears.
        OnDevice("a", "1000");
        LogInFromTheSettings();
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level1"));
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Play"));
        Assert.True(Engine.ClickButton("Canvas/LiveShop/AskFriends"));
        Assert.True(Engine.ClickButton("Canvas/AskForLivesDialog/Ask"));
        Engine.Frames(2);
        Assert.Equal("1", GameObject.Find("Canvas/FacebookMessages/Count").GetComponent<Text>().text);
        Assert.True(Engine.ClickButton("Canvas/FacebookMessages/Open"));
        Assert.True(Engine.ClickButton("Canvas/MessagesDialog/Accept"));
        Engine.Frames(2);
        // The taken life brings A from zero to one.
        Assert.Equal(1, InitScript.Lifes);
        Assert.Equal("", GameObject.Find("Canvas/FacebookMessages/Count").GetComponent<Text>().text);
        // A restart must not bring back the request that was already taken.
        OnDevice("a", "1000");
        LogInFromTheSettings();
        Assert.Equal("", GameObject.Find("Canvas/FacebookMessages/Count").GetComponent<Text>().text);
    }
}
