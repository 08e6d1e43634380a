using System;
using System.IO;
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameScene
{
    /// <summary>A player who has played before: lives and gems saved, level 1 won.</summary>
    void Returning(int lives)
    {
        PlayedBefore();
        PlayerPrefs.SetInt("Lifes", lives);
        PlayerPrefs.SetInt("Level.001.StarsCount", 2);
        PlayerPrefs.SetInt("lastOpenedLevel", 2);
        SceneManager.LoadScene("map");
        Engine.Frames(5);
    }

    [Fact]
    public void PickingALevelOpensItsPlayMenuAndPlayStartsItForALife()
    {
        Returning(5);
        Assert.False(GameObject.Find("LevelsMap/Levels/Level2").GetComponent<MapLevel>().IsLocked);
        Assert.True(GameObject.Find("LevelsMap/Levels/Level3").GetComponent<MapLevel>().IsLocked);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level2"));
        Assert.True(Open("MenuPlay"));
        Assert.Equal(2, PlayerPrefs.GetInt("OpenLevel"));

        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Play"));
        Engine.Frames(5);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
        // One life is spent on starting: 5 - 1 = 4.
        Assert.Equal(4, PlayerPrefs.GetInt("Lifes"));
        Assert.Equal(2, mainscript.Instance.currentLevel);
    }

    [Fact]
    public void APreLevelBoosterIsBoughtOnThePlayMenuAndPlacedAtTheLevelStart()
    {
        PlayerPrefs.SetInt("Gems", 100);
        PlayerPrefs.SetInt("MenuPlayRocketTutorial", 1);
        Returning(5);
        // The boosters are locked below level 22.
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level2"));
        // The lock makes the click fail, so no booster dialog opens.
        Assert.False(Engine.ClickButton("Canvas/MenuPlay/Rocket"));
        Assert.True(GameObject.Find("Canvas/MenuPlay/RocketLock") != null);
        Engine.ClickButton("Canvas/MenuPlay/Close");
        // Raising lastOpenedLevel to 22 after the map loaded still unlocks the boosters when the
        // menu is opened again.
        PlayerPrefs.SetInt("lastOpenedLevel", 22);
        PlayerPrefs.SetInt("BoostTutorial", 1);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level2"));
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Rocket"));
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/BuyRocket/Sell"));
        // The rocket costs 30 of the 100 gems.
        Assert.Equal(70, InitScript.Gems);
        Assert.Equal(1, PlayerPrefs.GetInt("RocketActive"));

        Engine.ClickButton("Canvas/MenuPlay/Play");
        Engine.Frames(2);
        Assert.True(Engine.ClickButton("Canvas/PreTutorial/Close"));
        Engine.Seconds(4f);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
        // The bought rocket appears as one "light" ball on the grid, and its stored count is used
        // up.
        Assert.Equal(1, GridBalls("light"));
        Assert.Equal(0, PlayerPrefs.GetInt("rocketBoost"));
    }

    [Fact]
    public void LivesAreBoughtWithGemsInTheLifeShop()
    {
        // Five lives cost 24 of the 30 gems, which leaves 6, too few for two more lives.
        PlayerPrefs.SetInt("Gems", 30);
        Returning(0);
        GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.SetActive(true);
        Assert.True(Engine.ClickButton("Canvas/LiveShop/BuyFive"));
        Assert.Equal(5, InitScript.Lifes);
        Assert.Equal(6, InitScript.Gems);
        Assert.False(Open("LiveShop"));
        // Too few gems for more: the gem shop opens instead.
        GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.SetActive(true);
        Engine.ClickButton("Canvas/LiveShop/BuyTwo");
        Assert.Equal(6, InitScript.Gems);
        Assert.True(Open("GemsShop"));
    }

    [Theory]
    [InlineData(2, false, false)]
    [InlineData(12, true, true)]
    public void TheMapShowsItsButtonsByProgress(int lastOpened, bool campaign, bool wheel)
    {
        PlayerPrefs.SetInt("lastOpenedLevel", lastOpened);
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Assert.Equal(campaign, GameObject.Find("Canvas").transform.Find("CampaignButton").gameObject.activeSelf);
        Assert.Equal(wheel, GameObject.Find("Canvas").transform.Find("LuckyWheelMapButton").gameObject.activeSelf);
    }

    [Fact]
    public void ALockedLevelDoesNotOpen()
    {
        Returning(5);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level3"));
        Assert.False(Open("MenuPlay"));
    }

    [Fact]
    public void NextOnAWonLevelLeadsToTheNextLevelsPlayMenuOnTheMap()
    {
        Returning(5);
        PlayerPrefs.SetInt("OpenLevel", 1);
        StartLevel(1);
        Shoot(0f, 3f);
        Settle();
        Assert.True(Engine.ClickButton("Canvas/MenuComplete/Next"));
        Engine.Frames(5);
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.Equal(2, PlayerPrefs.GetInt("OpenLevel"));
        Assert.True(Open("MenuPlay"));
        Assert.True(GameObject.Find("LevelsMap/Levels/Level1").GetComponent<MapLevel>().StarsCount >= 1);
        Assert.False(GameObject.Find("LevelsMap/Levels/Level2").GetComponent<MapLevel>().IsLocked);
    }

    [Fact]
    public void WithoutALifePlayDoesNotStartTheLevel()
    {
        Returning(0);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level1"));
        Engine.ClickButton("Canvas/MenuPlay/Play");
        Engine.Frames(5);
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.True(Open("LiveShop"));
    }

    [Fact]
    public void UnlimitedLivesLetPlayWithoutALifeUntilTheirTimeRunsOut()
    {
        Returning(0);
        // Once unlimited lives are on, Play starts the level without taking a life, so the count
        // stays at 0.
        InitScript.Instance.LifesUnlimitedOpen(6005);
        InitScript.Instance.LifesUnlimitedAdd(6005);
        Engine.Frames(2);
        Assert.Equal(1, InitScript.Instance.LifesUnlimited);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level1"));
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Play"));
        Engine.Frames(2);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
        Assert.Equal(0, InitScript.Lifes);
        // Five minutes of play.
        Engine.Frames(310, 1f);
        Assert.Equal(0, InitScript.Instance.LifesUnlimited);
        Assert.Equal(5, InitScript.Lifes);
    }

    [Fact]
    public void ABatchWhoseDateHasComeOpensWithTheNewLevelsPopupItsLevelsAndTheTimeToTheNext()
    {
        // The first batch's date has passed, the second's is tomorrow, the third's the day after.
        DateTime tomorrow = DateTime.Now.AddDays(1);
        // The shipped resources are copied to the test folder, so the rewritten LevelUnlock.txt
        // never touches them. The finally block restores the root.
        string shipped = Resources.Root;
        Resources.Root = Path.Combine(Folder, "Resources");
        foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(Resources.Root, Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // Each line holds a level and its date. The "s" format writes a sortable date with a time.
        File.WriteAllText(Path.Combine(Resources.Root, "LevelUnlock.txt"), "10 2000-01-01\n20 " + tomorrow.ToString("s") + "\n30 " + tomorrow.AddDays(1).ToString("s") + "\n40 2000-01-01\n");
        try
        {
            PlayerPrefs.DeleteKey("UnlockStage");
            // One star each on levels 2 to 20, plus the two on level 1, make the 21 stars shown.
            for (int level = 2; level <= 20; level++)
            {
                PlayerPrefs.SetInt("Level." + level.ToString("000") + ".StarsCount", 1);
            }
            Returning(5);
            // The next batch opens, 20 levels, with the stars won of them; the timer counts to the
            // one after in the same visit; the levels past it stay locked.
            Assert.True(Open("NewLevels"));
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockStage"));
            Assert.Equal("21/57", GameObject.Find("Canvas/NewLevels/TotalStarCount").GetComponent<Text>().text);
            Engine.Frames(1);
            // The timer text starts with the whole hours left until tomorrow's date.
            Assert.StartsWith((int)(tomorrow - DateTime.Now).TotalHours + ":", GameObject.Find("Canvas/NewLevelsTimer").GetComponent<Text>().text);
            Assert.True(GameObject.Find("LevelsMap/Levels/Level21").GetComponent<MapLevel>().IsLocked);
            Assert.True(Engine.ClickButton("Canvas/NewLevels/Close"));

            // Next on level 20 does not open level 21's play menu.
            StartLevel(20);
            // The win is set directly instead of played.
            GamePlay.Instance.GameStatus = GameState.Win;
            Engine.Seconds(1.5f);
            Assert.True(Engine.ClickButton("Canvas/MenuComplete/Next"));
            Engine.Frames(3);
            Assert.Equal("map", SceneManager.GetActiveScene().name);
            Assert.False(Open("MenuPlay"));
            Assert.False(Open("NewLevels"));

            // The next date comes while the map is open: the popup shows, level 21 opens and the
            // timer counts to the day after.
            LevelUnlockManager.instance.unlockDates[1] = "2000-01-01";
            Engine.Frames(2);
            Assert.True(Open("NewLevels"));
            Assert.Equal(2, PlayerPrefs.GetInt("UnlockStage"));
            Assert.False(GameObject.Find("LevelsMap/Levels/Level21").GetComponent<MapLevel>().IsLocked);
            Assert.StartsWith((int)(tomorrow.AddDays(1) - DateTime.Now).TotalHours + ":", GameObject.Find("Canvas/NewLevelsTimer").GetComponent<Text>().text);
        }
        finally
        {
            Resources.Root = shipped;
        }
    }

    [Fact]
    public void TheBackKeyInTheMenuOpensTheExitDialogWhichQuitsOrPaysForAnAd()
    {
        SceneManager.LoadScene("menu");
        Engine.Seconds(1.5f);
        Engine.PressKey(KeyCode.Escape);
        Assert.True(Open("Exit"));
        // A second press closes the dialog it opened.
        Engine.PressKey(KeyCode.Escape);
        Assert.False(Open("Exit"));

        Engine.PressKey(KeyCode.Escape);
        Assert.True(Engine.ClickButton("Canvas/Exit/Image/Reward"));
        Engine.Seconds(3f);
        // The ad pays one gem and then leads to the map.
        Assert.Equal(1, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("map", SceneManager.GetActiveScene().name);

        SceneManager.LoadScene("menu");
        Engine.Frames(2);
        Engine.PressKey(KeyCode.Escape);
        Assert.True(Engine.ClickButton("Canvas/Exit/Image/Quit"));
        Assert.True(Application.QuitRequested);
    }

    [Fact]
    public void TheBackKeyClosesTheTopPopup()
    {
        // Out of lives and gems: the play menu, the life shop over it, the gem shop over that.
        Returning(0);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level1"));
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Play"));
        Assert.True(Engine.ClickButton("Canvas/LiveShop/BuyTwo"));
        // The popups close top first, one per press.
        foreach (string popup in new string[] { "GemsShop", "LiveShop", "MenuPlay" })
        {
            Assert.True(Open(popup));
            Engine.PressKey(KeyCode.Escape);
            Assert.False(Open(popup));
        }
    }
}
