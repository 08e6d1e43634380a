using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh on the stand-in engine, with PlayerPrefs and the server stand-in's data in
/// files of its own.
/// </summary>
public abstract class EngineTest : IDisposable
{
    /// <summary>
    /// Each test gets a folder with a unique name, so saved files never carry over between tests.
    /// </summary>
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Directory.CreateDirectory(Folder);
        // The variables are set before PlayerPrefs.Reload and Engine.Reset, so both read this
        // test's files.
        Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", Path.Combine(Folder, "prefs.json"));
        Environment.SetEnvironmentVariable("PLAYFAB_DATA", Path.Combine(Folder, "playfab.json"));
        Environment.SetEnvironmentVariable("FACEBOOK_DATA", Path.Combine(Folder, "facebook.json"));
        Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
        Debug.Sink = null;
        Facebook.Unity.FB.Reset();
        PlayFab.PlayFabClientAPI.ForgetLogin();
        PlayFab.PlayFabClientAPI.Reachable = true;
        AMR.AMRSDK.Reset();
        UnityEngine.Purchasing.Store.Pays = false;
        NotificationManager.Scheduled.Clear();
        Application.OpenedUrls.Clear();
        PlayerPrefs.Reload();
        Engine.Reset();
    }

    public void Dispose()
    {
        // Everything the test wrote is removed with the folder.
        Directory.Delete(Folder, true);
    }
}
