/*
 * Exercises special balls, lamps, boosts and crown-streak boosters inside levels. Each test
 * recolours grid cells, fills lamp images or clicks shop and ad buttons, then checks which grid
 * balls remain. At reads the ball in a grid cell, Within counts the grid balls near a point, and
 * UseLamp forces a lamp full before pressing its Use button. Every test starts from the
 * played-before state, seeds the prefs it needs and then starts its level.
 */
using System.Linq;
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SpecialTests : GameScene
{
    public SpecialTests()
    {
        PlayedBefore();
    }

    static GameObject At(int row, int col)
    {
        // Tests compare the result with null after a shot, because a destroyed Unity object
        // compares equal to null.
        return creatorBall.Instance.Cell(row, col).Busy;
    }

    static int Within(Vector3 center, float radius)
    {
        // Distance is measured in 2D, so z is ignored, and a ball exactly at the radius is
        // counted.
        return creatorBall.Instance.GridBalls().Count(b => Vector2.Distance(b.transform.position, center) <= radius);
    }

    /// <summary>Fills the lamp and uses it on the loaded ball.</summary>
    static void UseLamp(string lamp)
    {
        // The fill is forced to 1, and two frames pass so the lamp's scripts run with it full
        // before Use is pressed.
        GameObject.Find("Canvas/" + lamp + "/Fill").GetComponent<Image>().fillAmount = 1f;
        Engine.Frames(2);
        Assert.True(Engine.ClickButton("Canvas/" + lamp + "/Use"));
    }

    [Fact]
    public void ADynamiteHitClearsAroundIt()
    {
        StartLevel(2);
        GameObject dynamite = At(2, 5);
        // Cell (2,5) becomes the dynamite the straight shot meets; more than three balls near it
        // show there is something to clear, and afterwards none remain within 1 of where it stood.
        dynamite.GetComponent<ColorBallScript>().SetColor(BallColor.dynamite);
        Vector3 center = dynamite.transform.position;
        Assert.True(Within(center, 1f) > 3);
        Shoot(0f, 3f);
        Settle();
        Assert.True(dynamite == null);
        Assert.Equal(0, Within(center, 1f));
    }

    [Fact]
    public void AFireBallPassesThroughAndStopsAtItsLimit()
    {
        StartLevel(2);
        // Spending the boost turns the loaded ball into a fire ball, and its limit is lowered to 2
        // so exactly one ball burns and the grid count drops by one.
        InitScript.Instance.SpendBoost(BoostType.FireBallBoost);
        GameObject fire = Loaded;
        Assert.True(fire.GetComponent<ball>().fireBall);
        fire.GetComponent<ball>().fireBallLimit = 2;
        GameObject first = At(2, 5), second = At(1, 5);
        int before = creatorBall.Instance.GridBalls().Count;
        Shoot(0f, 3f);
        Settle();
        // The first ball it meets burns; at the second it has reached its limit and stops.
        Assert.True(first == null);
        Assert.True(second != null);
        Assert.True(fire == null);
        Assert.Equal(before - 1, creatorBall.Instance.GridBalls().Count);
    }

    [Fact]
    public void PoppedBallsFillTheLampOfTheirColour()
    {
        StartLevel(3);
        Image red = GameObject.Find("Canvas/RedLamp/Fill").GetComponent<Image>();
        Image blue = GameObject.Find("Canvas/BlueLamp/Fill").GetComponent<Image>();
        GameObject[] reds = creatorBall.Instance.GridBalls().Where(b => b.tag == "red").Take(4).ToArray();
        foreach (GameObject b in reds)
        {
            // Destroying four reds fills the red lamp to 0.2, so each red adds 0.05, while the
            // blue lamp stays empty.
            b.GetComponent<ball>().DestroySingle(b, 0f);
        }
        Assert.Equal(0.2f, red.fillAmount, 3);
        Assert.Equal(0f, blue.fillAmount);
    }

    [Fact]
    public void AFullLampPowersTheLoadedBallAndItsPowerActsOnTheHit()
    {
        StartLevel(2);
        // Using the red lamp gives the FIRE power and empties it; the radius of 1.4 checks inside
        // the 1.5 burn range with some margin.
        UseLamp("RedLamp");
        GameObject shot = Loaded;
        Assert.Equal(Powerups.FIRE, shot.GetComponent<ball>().PowerUp);
        Assert.Equal(0f, GameObject.Find("Canvas/RedLamp/Fill").GetComponent<Image>().fillAmount);
        Engine.Frames(120);
        Vector3 hit = At(2, 5).transform.position;
        Shoot(0f, 3f);
        Settle();
        // Fire burns every ball within 1.5 of the one hit.
        Assert.Equal(0, Within(hit, 1.4f));
    }

    [Fact]
    public void ATargetTheGrowPowerOvergrowsStillCountsAsATarget()
    {
        StartLevel(4);
        UseLamp("GreenLamp");
        Engine.Frames(120);
        GameObject animal = At(2, 4);
        // On level 4 the grow shot removes the target at (2,4), and TargetCounter1 still reaches
        // 1.
        Shoot(-0.6f, 3f);
        Settle();
        Assert.True(animal == null);
        Assert.Equal(1, mainscript.Instance.TargetCounter1);
    }

    [Fact]
    public void AGrowShotThatReachesTheTopOvergrowsItsColourThere()
    {
        StartLevel(2);
        foreach (GameObject b in creatorBall.Instance.GridBalls().ToArray())
        {
            Grid cell = b.GetComponent<ball>().mesh.GetComponent<Grid>();
            // Every ball below the top row and columns 5 to 7 of the top row are removed, which
            // leaves a gap for a straight shot up to the border.
            if (cell.row > 0 || (cell.col >= 5 && cell.col <= 7))
            {
                b.GetComponent<ball>().DestroySingle(b, 0f);
            }
        }
        // Green at (0,4) beside blue at (0,3): the green ball must go and the blue one must stay.
        At(0, 4).GetComponent<ColorBallScript>().SetColor(BallColor.green);
        At(0, 3).GetComponent<ColorBallScript>().SetColor(BallColor.blue);
        UseLamp("GreenLamp");
        Engine.Frames(120);
        Loaded.GetComponent<ColorBallScript>().SetColor(BallColor.green);
        // Straight up through the gap: the shot meets the top border beside the green ball.
        Shoot(0f, 3f);
        Settle();
        Assert.True(At(0, 4) == null);
        Assert.True(At(0, 3) != null);
    }

    [Fact]
    public void ALampNotFullOpensThePowerUpShopWhichSellsItForGems()
    {
        PlayerPrefs.SetInt("Gems", 50);
        StartLevel(2);
        Assert.True(Engine.ClickButton("Canvas/RedLamp/Plus"));
        Assert.True(Open("PowerupsShop"));
        Assert.Equal("20", GameObject.Find("Canvas/PowerupsShop/Image/BuyBoost/Price").GetComponent<Text>().text);
        Assert.True(Engine.ClickButton("Canvas/PowerupsShop/Image/BuyBoost"));
        // 50 gems less the price of 20 leaves 30; the purchase fills the red lamp, closes the
        // shop, and play resumes two frames later.
        Assert.Equal(30, InitScript.Gems);
        Assert.Equal(1f, GameObject.Find("Canvas/RedLamp/Fill").GetComponent<Image>().fillAmount);
        Assert.False(Open("PowerupsShop"));
        Engine.Frames(2);
        Assert.Equal(GameState.Playing, GamePlay.Instance.GameStatus);
    }

    [Fact]
    public void TheBoostIconsOpenTheirShopWhichSellsTheSwitchBoostWhoseThirdBallLoads()
    {
        PlayerPrefs.SetInt("Gems", 50);
        StartLevel(2);
        Assert.True(Engine.ClickButton("Canvas/FireBallBoost/Button"));
        Assert.True(Open("BoostShopSingle"));
        // The shop's close button must shut it without a purchase.
        Assert.True(Engine.ClickButton("Canvas/BoostShopSingle/Image/Close"));
        Assert.False(Open("BoostShopSingle"));

        Assert.True(Engine.ClickButton("Canvas/ExtraSwitchBallsBoost/Button"));
        Assert.Equal("20", GameObject.Find("Canvas/BoostShopSingle/Image/BuyBoost/Price").GetComponent<Text>().text);
        // Buying the switch boost for 20 (50 to 30) sets its flag, and after one shot boxFirst
        // must still hold a ball.
        Assert.True(Engine.ClickButton("Canvas/BoostShopSingle/Image/BuyBoost"));
        Assert.Equal(30, InitScript.Gems);
        Assert.True(BoostVariables.ExtraSwitchBallsBoost);
        Shoot(0f, 3f);
        Settle();
        Assert.True(mainscript.Instance.boxFirst.GetComponent<Grid>().Busy != null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AWatchedAdPlacesTheRewardedDynamiteAndThenTheBoostersOnce()
    {
        PlayerPrefs.SetInt("crownNumber", 2);
        SceneManager.LoadScene("menu");
        Engine.Frames(5);
        // Loading the menu first and starting with false leaves the PreTutorial screen open, so
        // its Watch button can be pressed.
        StartLevel(2, false);
        Assert.True(Engine.ClickButton("Canvas/PreTutorial/Dynamite/Watch"));
        Engine.Seconds(4f);
        // Four seconds cover the ad and the placements: one ball tagged Bomb, then one ivy and one
        // lava for a streak of 2.
        Assert.Equal(1, creatorBall.Instance.GridBalls().Count(b => b.tag.StartsWith("Bomb")));
        Assert.Equal(1, GridBalls("ivy"));
        Assert.Equal(1, GridBalls("lava"));
        Assert.False(GameObject.Find("Canvas").transform.Find("PreTutorial").gameObject.activeSelf);
        Assert.Equal(GameState.Playing, GamePlay.Instance.GameStatus);
    }

    [Fact]
    public void ALostLevelsRetryGoesThroughTheBoosterPickerAndStartsWithTheBoostersChosen()
    {
        PlayerPrefs.SetInt("Lifes", 5);
        PlayerPrefs.SetInt("lastOpenedLevel", 18);
        // One rocket is owned: chosen on retry, it is spent (back to 0) and places one light ball.
        PlayerPrefs.SetInt("rocketBoost", 1);
        LoseLevel(2);
        Assert.True(Engine.ClickButton("Canvas/MenuPreGameOver/Retry"));
        Assert.True(Open("MenuGameoverSelectBooster"));
        Assert.True(Engine.ClickButton("Canvas/MenuGameoverSelectBooster/Rocket"));
        Assert.True(Engine.ClickButton("Canvas/MenuGameoverSelectBooster/Play"));
        Engine.Frames(3);
        // The retry costs one life, 5 to 4.
        Assert.Equal(4, InitScript.Lifes);
        Assert.True(Engine.ClickButton("Canvas/PreTutorial/Close"));
        Engine.Seconds(1f);
        Assert.Equal(2, mainscript.Instance.currentLevel);
        Assert.Equal(1, GridBalls("light"));
        Assert.Equal(0, PlayerPrefs.GetInt("rocketBoost"));
        Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
    }

    [Fact]
    public void ACrownStreakPlacesItsBoostersAtTheLevelStart()
    {
        PlayerPrefs.SetInt("crownNumber", 2);
        StartLevel(2);
        // A streak of 2 places one ivy and one lava, and play must be back to Playing afterwards.
        Engine.Seconds(4f);
        Assert.Equal(1, GridBalls("ivy"));
        Assert.Equal(1, GridBalls("lava"));
        Assert.Equal(GameState.Playing, GamePlay.Instance.GameStatus);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WithNoBallForThemTheDynamiteAndTheBoostersAreLeftOutAndPlayGoesOn(bool lifted)
    {
        PlayerPrefs.SetInt("crownNumber", 2);
        PlayerPrefs.SetInt("RocketActive", 1);
        SceneManager.LoadScene("menu");
        Engine.Frames(5);
        StartLevel(2, false);
        // The two cases each take away the places the items could go: lifted moves the whole grid
        // 10 units up, and the other tags every ball unbreakable.
        if (lifted)
        {
            // No ball lies low enough for the dynamite and the ivy.
            creatorBall.Instance.Balls.transform.position += new Vector3(0f, 10f, 0f);
        }
        else
        {
            foreach (GameObject b in creatorBall.Instance.GridBalls())
            {
                b.tag = "unbreakable";
            }
        }
        Assert.True(Engine.ClickButton("Canvas/PreTutorial/Dynamite/Watch"));
        Engine.Seconds(4f);
        Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        Assert.Equal(0, creatorBall.Instance.GridBalls().Count(b => b.tag.StartsWith("Bomb")));
        Assert.Equal(0, GridBalls("ivy"));
        // Lava is still placed when the grid is only lifted, but not when every ball is
        // unbreakable.
        Assert.Equal(lifted ? 1 : 0, GridBalls("lava"));
        Assert.Equal(GameState.Playing, GamePlay.Instance.GameStatus);
    }

    [Fact]
    public void ABoosterUsedAgainAfterAGiantBallPoppedSkipsIt()
    {
        StartLevel(8);
        GameObject balls = creatorBall.Instance.Balls;
        // Each booster's randomInterval runs once before and once after the giant ball pops, so
        // each type ends with two placed.
        balls.GetComponent<CrownBoostIvy>().randomInterval();
        balls.GetComponent<CrownBoostLava>().randomInterval();
        balls.GetComponent<CrownBoostRocket>().randomInterval();
        GameObject giant = creatorBall.Instance.GridBalls().First(b => b.tag.StartsWith("GiantBall"));
        giant.GetComponent<ball>().DestroySingle(giant, 0f);
        // The frame lets the giant ball's destruction finish before the boosters are placed again.
        Engine.Frames(1);
        balls.GetComponent<CrownBoostIvy>().randomInterval();
        balls.GetComponent<CrownBoostLava>().randomInterval();
        balls.GetComponent<CrownBoostRocket>().randomInterval();
        Assert.Equal(2, GridBalls("ivy"));
        Assert.Equal(2, GridBalls("lava"));
        Assert.Equal(2, GridBalls("light"));
    }
}
