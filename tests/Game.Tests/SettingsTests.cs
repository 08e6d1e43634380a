/*
 * Building only a SoundBase, outside any scene, must store 1 for both Music and Sound, as a first
 * launch would.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : EngineTest
{
    [Fact]
    public void FirstLaunchSwitchesMusicAndSoundOn()
    {
        Engine.Build(() => new GameObject("SoundBase", typeof(SoundBase)));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
    }
}
