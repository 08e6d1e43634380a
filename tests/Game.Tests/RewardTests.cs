using System;
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RewardTests : GameScene
{
    public RewardTests()
    {
        PlayerPrefs.SetInt("Lauched", 1);
        PlayerPrefs.SetInt("FirstPlay", 5);
        PlayerPrefs.DeleteKey("LastRewardTime");
    }

    void Map()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(3);
    }

    [Fact]
    public void TheDailyCardIsOfferedOnceADayAndGivesItsPrize()
    {
        Map();
        Assert.True(Open("DailyReward"));
        Assert.True(Engine.ClickButton("Canvas/DailyReward/Cards/Card2"));
        Engine.Seconds(1.5f);
        Assert.True(Engine.ClickButton("Canvas/DailyReward/ClaimButton"));
        Engine.Seconds(1.5f);
        // The first card ever picked holds five gems.
        Assert.Equal(5, InitScript.Gems);

        Map();
        Assert.False(Open("DailyReward"));
        PlayerPrefs.SetString("LastRewardTime", DateTime.Now.AddDays(-1).ToString("O"));
        Map();
        Assert.True(Open("DailyReward"));
    }
}
