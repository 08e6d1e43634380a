using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : EngineTest
{
    [Fact]
    public void SoundSettingMutesTheSoundSourceAndIsKept()
    {
        PlayerPrefs.SetInt("Lauched", 1);
        PlayerPrefs.SetInt("Sound", 0);
        GameObject sound = null;
        Engine.Build(() => sound = new GameObject("SoundBase", typeof(SoundBase)));
        Assert.Equal(0f, sound.GetComponent<AudioSource>().volume);

        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.Save();
        PlayerPrefs.Reload();
        Engine.Build(() => sound = new GameObject("SoundBase", typeof(SoundBase)));
        Assert.Equal(1f, sound.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void FirstLaunchSwitchesMusicAndSoundOn()
    {
        Engine.Build(() => new GameObject("SoundBase", typeof(SoundBase)));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
    }
}
