using AMR;
using InitScriptName;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : GameScene
{
    public AdsTests()
    {
        Purchaser.m_StoreController = null;
        PlayedBefore();
        SceneManager.LoadScene("menu");
        Engine.Frames(5);
    }

    [Fact]
    public void GdprConsentIsPassedToTheAdNetwork()
    {
        Engine.Seconds(1.5f);
        Assert.Equal("1", AMRSDK.Config.UserConsent);
        Assert.Equal("1", AMRSDK.Config.SubjectToGDPR);
        Assert.Equal(5, PlayerPrefs.GetInt("gdpr"));
        Assert.True(GameObject.Find("Canvas/MainMenu/Play") != null);
    }

    [Fact]
    public void AWatchedRewardedVideoPaysItsRewardOnce()
    {
        Engine.Seconds(1.5f);
        Assert.True(Engine.ClickButton("Canvas/MainMenu/Play"));
        Engine.Frames(5);
        // The gem shop is opened directly rather than through its button.
        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        Assert.True(AMRSDK.isRewardedVideoReady());
        Assert.True(Engine.ClickButton("Canvas/GemsShop/Image/RewardedAds"));
        // These seconds let the video play out and its reward pay.
        Engine.Seconds(3f);
        Assert.Equal(1, InitScript.Gems);
        // The reward and the count are both one, so a single view paid only once.
        Assert.Equal(1, AMRSDK.RewardedShown);
    }

    [Fact]
    public void TheLostLevelsAndTheLifeShopsRewardedVideosGiveAGemAndALife()
    {
        Engine.Seconds(1.5f);
        // With no lives left, the retry after the game over leads to the life shop.
        PlayerPrefs.SetInt("Lifes", 0);
        LoseLevel(2);
        Assert.True(Engine.ClickButton("Canvas/MenuPreGameOver/RewardedVideo"));
        Engine.Seconds(3f);
        Assert.Equal(1, InitScript.Gems);
        // With no life left, the retry opens the life shop.
        Assert.True(Engine.ClickButton("Canvas/MenuPreGameOver/Retry"));
        Assert.True(Engine.ClickButton("Canvas/MenuGameoverSelectBooster/Play"));
        Assert.True(Open("LiveShop"));
        Assert.True(Engine.ClickButton("Canvas/LiveShop/RewardedVideo"));
        Engine.Seconds(3f);
        Assert.Equal(1, InitScript.Lifes);
        Assert.False(Open("LiveShop"));
        Assert.Equal(2, AMRSDK.RewardedShown);
    }

    [Fact]
    public void InterstitialsShowBetweenLevelsAsScheduledAndNotAfterAdsWereRemoved()
    {
        // Scheduled: a win on every second level, and every game over.
        StartLevel(1);
        Shoot(0f, 3f);
        Settle();
        Assert.Equal(GameState.Win, GamePlay.Instance.GameStatus);
        // Level 1 is odd, so its win shows no interstitial.
        Assert.Equal(0, AMRSDK.InterstitialsShown);

        LoseLevel(2);
        Assert.Equal(GameState.GameOver, GamePlay.Instance.GameStatus);
        Assert.Equal(1, AMRSDK.InterstitialsShown);

        // After this the next game over must show no interstitial, so the count stays at one.
        PlayerPrefs.SetInt("remove_ads", 5);
        LoseLevel(2);
        Assert.Equal(GameState.GameOver, GamePlay.Instance.GameStatus);
        Assert.Equal(1, AMRSDK.InterstitialsShown);
    }
}
