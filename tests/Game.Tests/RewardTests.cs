/*
 * Drives the map, the reward event, the chests, the star box, the lucky wheel and the crown streak
 * through their scenes with the GameScene helpers, then asserts on PlayerPrefs keys, on
 * InitScript's gems and lives and on which screens are open. Each test starts from the
 * played-before state the constructor sets. It then seeds the PlayerPrefs keys it needs before
 * loading a scene, and its assertions show that the scene acts on those values as it loads. Map is
 * the common way onto the map, and OpenTheChest is the shared claim step for every chest test.
 */
using System;
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RewardTests : GameScene
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one and every test
    /// begins in the played-before state.
    /// </summary>
    public RewardTests()
    {
        PlayedBefore();
    }

    /// <summary>
    /// Steps three frames after the load so the map's objects have started before a caller looks
    /// them up or clicks them; tests call it again to see how the map reads prefs they have just
    /// changed.
    /// </summary>
    void Map()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(3);
    }

    [Fact]
    public void TheDailyCardIsOfferedOnceADayAndGivesItsPrize()
    {
        // With no stored claim time this is a first claim, so the card offer must open on this
        // load.
        PlayerPrefs.DeleteKey("LastRewardTime");
        Map();
        Assert.True(Open("DailyReward"));
        Assert.True(Engine.ClickButton("Canvas/DailyReward/Cards/Card2"));
        // The pause lets the picked card finish turning before the claim is pressed; the second
        // pause lets the claim finish before the gems are read.
        Engine.Seconds(1.5f);
        Assert.True(Engine.ClickButton("Canvas/DailyReward/ClaimButton"));
        Engine.Seconds(1.5f);
        // The first card ever picked holds five gems.
        Assert.Equal(5, InitScript.Gems);

        // A second load on the same day must not offer the card again.
        Map();
        Assert.False(Open("DailyReward"));
        // The "O" round-trip format writes a time exactly one day back, which makes the last claim
        // old enough to reopen the offer on the next load.
        PlayerPrefs.SetString("LastRewardTime", DateTime.Now.AddDays(-1).ToString("O"));
        Map();
        Assert.True(Open("DailyReward"));
    }

    /// <summary>
    /// Expects the claim screen to be open already, presses its chest, waits two seconds for the
    /// opening and then claims; callers check the gems and that the screen has closed.
    /// </summary>
    void OpenTheChest()
    {
        Assert.True(Open("Claimscreen"));
        Assert.True(Engine.ClickButton("Canvas/Claimscreen/Button"));
        Engine.Seconds(2f);
        Assert.True(Engine.ClickButton("Canvas/Claimscreen/Button_claim"));
    }

    [Fact]
    public void TheMapChestOpensAtItsLevelAndGivesItsPrizeOnce()
    {
        // At progress 2 a tap on the chest must show only the popup that names its level, not the
        // claim screen.
        PlayerPrefs.SetInt("lastOpenedLevel", 2);
        Map();
        // Not yet at level 5: the chest only says where it opens.
        Engine.Click(GameObject.Find("ChestMap"));
        Assert.True(Open("LevelBoxPopup"));
        Assert.False(Open("Claimscreen"));

        // At progress 4 the same tap opens the claim screen straight away.
        PlayerPrefs.SetInt("lastOpenedLevel", 4);
        Map();
        Engine.Click(GameObject.Find("ChestMap"));
        OpenTheChest();
        Assert.True(InitScript.Gems > 0);
        Assert.False(Open("Claimscreen"));
        // Taken: the next chest waits for its level.
        Engine.Seconds(1.5f);
        Engine.Click(GameObject.Find("ChestMap"));
        Assert.False(Open("Claimscreen"));
        Assert.True(Open("LevelBoxPopup"));

        // The last chest taken, the map opens again with the chest closed.
        PlayerPrefs.SetInt("ChestLevel", 4);
        PlayerPrefs.SetInt("lastOpenedLevel", 40);
        Map();
        // Here the chest is opened through the LevelChest panel's button rather than through
        // ChestMap.
        Assert.True(Engine.ClickButton("Canvas/LevelChest/Open"));
        OpenTheChest();
        Engine.Seconds(1.5f);
        Map();
        // After that claim the reloaded map shows the Closed state; the check on the error log
        // covers the whole sequence, not only this last load.
        Assert.True(Open("LevelChest/Closed"));
        Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
    }

    [Fact]
    public void TwoChestsAreClaimedOneAfterTheOther()
    {
        // Both rewards are ready at once: progress 4 readies the level box and a count of 20
        // readies the star box.
        PlayerPrefs.SetInt("lastOpenedLevel", 4);
        PlayerPrefs.SetInt("StarBoxCount", 20);
        Map();
        Engine.Click(GameObject.Find("ChestMap"));
        // The map chest is the level box, the star box's chest the star bank.
        Assert.True(Open("Claimscreen/LevelBoxChest"));
        // At first only the level box chest is shown, and the star bank chest appears only after
        // the first claim, when the same claim screen is reused for it.
        Assert.False(Open("Claimscreen/StarBankChest"));
        OpenTheChest();
        int gems = InitScript.Gems;
        Assert.True(Engine.ClickButton("Canvas/StarBox/Open"));
        Assert.True(Open("Claimscreen"));
        Assert.True(Open("Claimscreen/StarBankChest"));
        // The star bank is claimed without the chest-opening step, and the gems must rise above
        // what the first claim left.
        Assert.True(Engine.ClickButton("Canvas/Claimscreen/Button_claim"));
        Assert.True(InitScript.Gems > gems);
        Assert.False(Open("Claimscreen"));
        Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
    }

    [Fact]
    public void TheStarBoxFillsWithTheStarsWonAndOpensAtTwenty()
    {
        // One star short of twenty: winning level 1 with one straight shot must bring the count to
        // at least 20.
        PlayerPrefs.SetInt("StarBoxCount", 19);
        StartLevel(1);
        Shoot(0f, 3f);
        Settle();
        Assert.True(PlayerPrefs.GetInt("StarBoxCount") >= 20);
        // Going back to the map takes in the stars just won, which resets lastEarnedStars to 0,
        // and opening the box brings the count back below 20.
        Engine.ClickButton("Canvas/MenuComplete/Map");
        Engine.Seconds(3f);
        Assert.Equal(0, StarBoxManager.lastEarnedStars);
        Assert.True(Engine.ClickButton("Canvas/StarBox/Open"));
        Assert.True(PlayerPrefs.GetInt("StarBoxCount") < 20);
        OpenTheChest();
        Assert.True(InitScript.Gems > 0);
    }

    [Fact]
    public void TheWheelOpensFromTheMapTurnsAfterARewardedAdAndFiveSpinsOpenTheBigChest()
    {
        PlayerPrefs.SetInt("lastOpenedLevel", 3);
        SceneManager.LoadScene("menu");
        Engine.Seconds(1.5f);
        // The map is entered from the menu's Play button rather than loaded directly.
        Engine.ClickButton("Canvas/MainMenu/Play");
        Engine.Frames(3);
        // The first time, a text on the map leads to the wheel's tutorial; then the map's button does.
        Assert.True(Engine.ClickButton("Canvas/FirstTimeText"));
        Assert.True(Open("LuckyWheelTutorial"));
        // The tutorial's close only works after three seconds, so the test waits before pressing
        // it.
        Engine.Seconds(3f);
        Engine.ClickButton("Canvas/LuckyWheelTutorial/Close");
        Assert.True(Engine.ClickButton("Canvas/LuckyWheelMapButton"));
        Assert.True(Engine.ClickButton("Canvas/LuckyWheelTutorial/Open"));
        Assert.True(Engine.ClickButton("Canvas/LuckyWheelPopUp/Spin"));
        Engine.Seconds(5f);
        // A spin can pay gems or unlimited lives, so either one is accepted; countDaily counts the
        // spins and Bar0 must exist once one spin has been counted.
        Assert.True(InitScript.Gems > 0 || InitScript.Instance.LifesUnlimited == 1);
        Assert.Equal(1, PlayerPrefs.GetInt("countDaily"));
        Assert.True(GameObject.Find("Canvas/LuckyWheelPopUp/Bar0") != null);

        // Seeding countDaily at 4 makes the next spin the fifth: the counter goes back to 0 and
        // the big chest's claim screen opens.
        PlayerPrefs.SetInt("countDaily", 4);
        Engine.Seconds(1f);
        Assert.True(Engine.ClickButton("Canvas/LuckyWheelPopUp/Spin"));
        Engine.Seconds(5f);
        Assert.Equal(0, PlayerPrefs.GetInt("countDaily"));
        Assert.True(Open("Claimscreen"));
    }

    [Fact]
    public void TheCrownStreakCountsAWinAndEndsOnALoss()
    {
        // Winning level 1 in one shot starts the streak at 1, and losing level 2 right after
        // resets it to 0.
        StartLevel(1);
        Shoot(0f, 3f);
        Settle();
        Assert.Equal(1, PlayerPrefs.GetInt("crownNumber"));
        LoseLevel(2);
        Assert.Equal(0, PlayerPrefs.GetInt("crownNumber"));
    }

    [Fact]
    public void TheCrownStreakEndsWhenItsTimerRunsOut()
    {
        // Three crowns with five seconds left on the crown timer, counted from now: after two
        // seconds the streak still holds, and after seven seconds in all it has run out.
        PlayerPrefs.SetInt("crownNumber", 3);
        PlayerPrefs.SetFloat("RestLifeTimerCrown", 5f);
        // This time is written in the current culture's default format, unlike the round-trip
        // format used for LastRewardTime.
        PlayerPrefs.SetString("DateOfExitCrown", DateTime.Now.ToString());
        Map();
        Engine.Seconds(2f);
        Assert.Equal(3, PlayerPrefs.GetInt("crownNumber"));
        Engine.Seconds(5f);
        Assert.Equal(0, PlayerPrefs.GetInt("crownNumber"));
    }

    [Fact]
    public void EveryMapLevelAndEveryRoundsLevelsLoadAndAWonRewardLevelOpensTheNextOnTheRewardMap()
    {
        PlayerPrefs.SetInt("Lifes", 5);
        Map();
        // The count is read from LevelsMap once the map has started, so every level the map lists
        // must load.
        for (int level = 1; level <= LevelsMap._instance.GetMapLevels().Count; level++)
        {
            Assert.True(LevelData.LoadLevel(level), "level " + level);
        }
        PlayerPrefs.SetInt("RewadLevels", 5);
        // Odd rounds from 1 to 31 are sixteen rounds of ten levels each; setting RG_number before
        // LoadLevel picks the round.
        for (int round = 1; round <= 31; round += 2)
        {
            PlayerPrefs.SetInt("RG_number", round);
            for (int level = 1; level <= 10; level++)
            {
                Assert.True(LevelData.LoadLevel(level), "round " + round + " level " + level);
                // The launcher loads yellow at levels 5 and 10 and green at level 7 (Grid), so a
                // round's level holds that colour.
                if (level == 5 || level == 7 || level == 10)
                {
                    // The map rows hold colours as ints, so the enum is cast before the search.
                    int loaded = (int)(level == 7 ? BallColor.green : BallColor.yellow);
                    Assert.Contains(LevelData.map, row => Array.IndexOf(row, loaded) >= 0);
                }
            }
        }
        // The second round: its first level won, the reward map opens its second.
        PlayerPrefs.SetInt("RG_number", 3);
        PlayerPrefs.SetInt("OpenLevel_reward", 1);
        StartLevel(1);
        // The test panel's Game Win ends the level as won without any shot.
        Engine.ClickGUI("Show API tests");
        Engine.ClickGUI("Game Win");
        Engine.Seconds(1.5f);
        Assert.True(Engine.ClickButton("Canvas/MenuComplete/Next"));
        Engine.Frames(3);
        Assert.Equal("mapReward", SceneManager.GetActiveScene().name);
        // The play menu shown on arrival is closed first; after that level 3 must stay locked
        // while level 2, just opened, shows its play menu.
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Close"));
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level3"));
        Assert.False(Open("MenuPlay"));
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level2"));
        Assert.True(Open("MenuPlay"));
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Play"));
        Engine.Frames(5);
        Assert.Equal(2, mainscript.Instance.currentLevel);
        // Level 2 of round 3 starts with 22 moves, against 21 for level 1 of round 1 in the next
        // test.
        Assert.Equal(22, LevelData.LimitAmount);
    }

    [Fact]
    public void TheRewardEventIsEnteredFromTheMapAndItsLevelsPlayedInTurn()
    {
        PlayerPrefs.SetInt("RG_number", 1);
        PlayerPrefs.SetInt("Lifes", 5);
        Map();
        // With round 1 seeded, the RewardGame button must show on the map.
        Assert.True(GameObject.Find("Canvas/RewardGame") != null);
        Assert.True(Engine.ClickButton("Canvas/RewardGame/Open"));
        Assert.True(Engine.ClickButton("Canvas/RewardPopup/Play0"));
        Engine.Frames(3);
        Assert.Equal("mapReward", SceneManager.GetActiveScene().name);
        Assert.True(Open("MenuPlay"));
        // Entering the event sets OpenLevel_reward to 1 and opens the first level's play menu.
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLevel_reward"));

        Assert.True(Engine.ClickButton("Canvas/MenuPlay/Play"));
        Engine.Frames(5);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
        Assert.Equal(21, LevelData.LimitAmount);
        // The status is set to Win directly, and the pause lets the complete menu appear before
        // Next is pressed.
        GamePlay.Instance.GameStatus = GameState.Win;
        Engine.Seconds(1.5f);
        Assert.True(Engine.ClickButton("Canvas/MenuComplete/Next"));
        Engine.Frames(3);
        Assert.Equal("mapReward", SceneManager.GetActiveScene().name);
        // The win moves OpenLevel_reward to 2 but leaves lastOpenedLevel at 0, so a reward level
        // does not advance the main map.
        Assert.Equal(2, PlayerPrefs.GetInt("OpenLevel_reward"));
        Assert.Equal(0, PlayerPrefs.GetInt("lastOpenedLevel"));
        // When the check fails, the message lists every logged error.
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
    }

    [Fact]
    public void TheRoundsGiftIsGivenWhenItsLevelsAreWonAndEndsTheRound()
    {
        // Round 9's gift: two hours of unlimited lives, two each of rainbow, venn and ivy.
        PlayerPrefs.SetInt("RG_number", 9);
        // With ten levels won, loading the reward map shows the round's gift instead of a play
        // menu.
        PlayerPrefs.SetInt("lastOpenedLevel_rewarded", 10);
        SceneManager.LoadScene("mapReward");
        Engine.Frames(3);
        Assert.False(Open("MenuPlay"));
        Assert.True(Engine.ClickButton("Canvas/RewardMenuGift/Claim"));
        // Five seconds cover the claim and the return to the map.
        Engine.Seconds(5);
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.Equal(1, InitScript.Instance.LifesUnlimited);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlimitedLifeTime"));
        // Concatenating with an empty string turns the enum into its name, which is the key the
        // boost count is stored under.
        Assert.Equal(2, PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost));
        Assert.Equal(2, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost));
        Assert.Equal(2, PlayerPrefs.GetInt("ivyBoost"));
        // lavaBoost stays at 0 because round 9's gift holds none.
        Assert.Equal(0, PlayerPrefs.GetInt("lavaBoost"));
        // The round is over: its button leaves the map and the next round starts at level 1.
        Assert.Equal(10, PlayerPrefs.GetInt("RG_number"));
        Assert.Equal(0, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"));
        Assert.Null(GameObject.Find("Canvas/RewardGame"));
    }
}
