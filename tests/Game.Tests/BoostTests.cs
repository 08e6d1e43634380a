using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BoostTests : GameScene
{
    [Fact]
    public void BuyingABoostWithGemsStoresItsCountUnderItsNameAndSpendsTheGems()
    {
        PlayedBefore();
        PlayerPrefs.SetInt("Gems", 100);
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        // Three boosts for 30 gems leave 100 - 30 = 70, both in memory and in PlayerPrefs.
        InitScript.Instance.BuyBoost(BoostType.FireBallBoost, 30, 3);
        Assert.Equal(3, PlayerPrefs.GetInt("FireBallBoost"));
        Assert.Equal(70, InitScript.Gems);
        Assert.Equal(70, PlayerPrefs.GetInt("Gems"));
    }

}
