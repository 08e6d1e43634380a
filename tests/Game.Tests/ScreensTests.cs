/*
 * Checks the game's smaller screens and menus: settings, in-level tutorials, the complete menu,
 * quitting, life notifications, social links, the test panel and several map popups. It clicks
 * through them with the Engine helpers and asserts on PlayerPrefs, UI text and which screens are
 * open. The constructor puts every test in the played-before state with sound and music switched
 * on, which the settings test relies on because it turns both off and checks the result.
 */
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : GameScene
{
    public ScreensTests()
    {
        PlayedBefore();
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Music", 1);
    }

    [Fact]
    public void TheSettingsSwitchSoundAndMusicKeepTheChoiceAndShowVersionAndPlayerId()
    {
        // A fixed id lets the settings text be compared in full; the label joins it after "User Id
        // :" with two spaces.
        PlayerPrefs.SetString("playfabid", "A000");
        SceneManager.LoadScene("menu");
        Engine.Seconds(1.5f);
        Engine.ClickButton("Canvas/MainMenu/Play");
        Engine.Frames(3);
        Assert.True(Engine.ClickButton("Canvas/SettingsButton"));
        Assert.Equal("V 1.0", GameObject.Find("Canvas/MenuSettings/Image/SettingsContent/Support/Version").GetComponent<Text>().text);
        Assert.Equal("User Id :  A000", GameObject.Find("Canvas/MenuSettings/Image/SettingsContent/Support/PlayfabId").GetComponent<Text>().text);

        // Turning sound off stores 0, sets SoundBase's AudioSource volume to 0 and shows the Off
        // marker.
        Assert.True(Engine.ClickButton("Canvas/MenuSettings/Image/SettingsContent/SoundOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0f, SoundBase.Instance.GetComponent<AudioSource>().volume);
        Assert.True(GameObject.Find("Canvas/MenuSettings/Image/SettingsContent/SoundOff/Off") != null);

        // Turning music off stores 0 and mutes MusicPlay's AudioSource.
        Assert.True(Engine.ClickButton("Canvas/MenuSettings/Image/SettingsContent/MusicOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.True(Object.FindObjectOfType<MusicPlay>().GetComponent<AudioSource>().mute);

        // Kept: the next scene starts silent.
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Assert.Equal(0f, SoundBase.Instance.GetComponent<AudioSource>().volume);
        Assert.True(Object.FindObjectOfType<MusicPlay>().GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void TheLevelsTutorialShowsAtItsStartAndClosesAsItSays()
    {
        // Level 4 opens with its hint on screen while the state is already Playing.
        StartLevel(4);
        // Level 4's target hint shows, and closes after three seconds.
        Assert.True(Open("GameTutorial"));
        Assert.True(GameObject.Find("Canvas/GameTutorial/Target/Target1") != null);
        Assert.Equal(GameState.Playing, GamePlay.Instance.GameStatus);
        // 3.5 seconds leaves some margin over the three-second close.
        Engine.Seconds(3.5f);
        Assert.False(Open("GameTutorial"));

        // A level with no tutorial closes it at once.
        StartLevel(3);
        Assert.False(Open("GameTutorial"));
    }

    [Fact]
    public void ALampTutorialLevelIsPlayedThroughItsSteps()
    {
        // Level 5 opens on the lamp tutorial's first mask, which has to be closed before play.
        StartLevel(5);
        // The first step lifts the yellow balls; its mask closes by its control.
        Assert.True(Engine.ClickButton("Canvas/GameTutorial/Mask/Mask1/Close"));
        Engine.Frames(10);
        Assert.False(Open("GameTutorial"));
        Assert.Equal("yellow", Loaded.tag);
        // One shot to the left pops a yellow group and moves VendaTutorial to step 2.
        Shoot(-2.5f, 3f);
        Settle();
        Assert.Equal(2, PlayerPrefs.GetInt("VendaTutorial"));
        // The next yellow group fills the lamp: its step shows, and a tap on it gives its power.
        Shoot(2f, 3f);
        Settle();
        Assert.True(GameObject.Find("Canvas/GameTutorial/Mask/Mask2") != null);
        // Using the lamp moves VendaTutorial to 4, closes the tutorial and gives the loaded ball
        // the VENDA power.
        Assert.True(Engine.ClickButton("Canvas/YellowLamp/Use"));
        Assert.Equal(4, PlayerPrefs.GetInt("VendaTutorial"));
        Assert.False(Open("GameTutorial"));
        Assert.Equal(Powerups.VENDA, Loaded.GetComponent<ball>().PowerUp);
        // Its power pops the last key, which the groups popped did not free: the level is won.
        Engine.Frames(120);
        Shoot(-0.6f, 3f);
        Settle();
        // Winning level 5 opens level 6.
        Assert.Equal(6, PlayerPrefs.GetInt("lastOpenedLevel"));
    }

    [Fact]
    public void TheCompletedLevelShowsItsScore()
    {
        // One straight shot wins level 1, and the complete menu's score label must show exactly
        // the stored score.
        StartLevel(1);
        Shoot(0f, 3f);
        Settle();
        Assert.True(mainscript.Score > 0);
        Assert.Equal(mainscript.Score.ToString(), GameObject.Find("Canvas/MenuComplete/Leadboardoffline/Score").GetComponent<Text>().text);
        Assert.True(GameObject.Find("Canvas/MenuComplete/Lifes") != null);
    }

    [Fact]
    public void QuittingALevelLeavesItsLifeAndTheCrownStreak()
    {
        // Five lives and a streak of three: the quit dialog shows the crown warning, and quitting
        // resets the streak to 0 while the lives stay at 5.
        PlayerPrefs.SetInt("Lifes", 5);
        PlayerPrefs.SetInt("crownNumber", 3);
        StartLevel(2);
        Assert.True(Engine.ClickButton("Canvas/QuitButton"));
        Assert.True(Open("Quit"));
        Assert.True(GameObject.Find("Canvas/Quit/CrownQuit") != null);
        Assert.True(Engine.ClickButton("Canvas/Quit/Yes"));
        Engine.Frames(2);
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("crownNumber"));
        Assert.Equal(5, InitScript.Lifes);
    }

    [Fact]
    public void SpendingALifeSchedulesTheNewLifeNotification()
    {
        PlayerPrefs.SetInt("Lifes", 5);
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level1"));
        Engine.ClickButton("Canvas/MenuPlay/Play");
        // Starting level 1 from the map spends one life (5 to 4) and schedules notification 1 for
        // 60000 ms, one minute later.
        Assert.Equal(4, PlayerPrefs.GetInt("Lifes"));
        Assert.True(NotificationManager.Scheduled.ContainsKey(1));
        Assert.Equal(60000, NotificationManager.Scheduled[1].DelayMs);
    }

    [Fact]
    public void TheSocialLinksOpenTheirPagesWhereTheMapShowsThem()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        // At the map's starting scroll the like button is not shown, so tapping it opens no page.
        Engine.Click(GameObject.Find("LikeButton"));
        Assert.Empty(Application.OpenedUrls);
        // Dragged down a screen at a time, the map scrolls up to its top.
        for (int i = 0; i < 25; i++)
        {
            // Each drag presses 10 pixels below the top edge and releases 10 pixels above the
            // bottom; 25 drags are enough to reach the top.
            Engine.PressMouse(new Vector3(Screen.width / 2f, Screen.height - 10f, 0f));
            Engine.ReleaseMouse(new Vector3(Screen.width / 2f, 10f, 0f));
        }
        Engine.Click(GameObject.Find("LikeButton"));
        Engine.Click(GameObject.Find("LikeButtonIns"));
        Engine.Click(GameObject.Find("LikeButtonTwitter"));
        // Once the map's top is shown, each of the three buttons opens one page.
        Assert.Equal(3, Application.OpenedUrls.Count);
    }

    [Fact]
    public void TheTestPanelAddsGemsAndLivesWinsTheLevelAndClearsTheData()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        // Each use of the panel first clicks Show API tests and then the button wanted.
        Engine.ClickGUI("Show API tests");
        Engine.ClickGUI("Add 500 Gems");
        Assert.Equal(500, InitScript.Gems);
        // Lives are set to 3 and read into InitScript with GetLife before the panel adds one,
        // which gives 4.
        PlayerPrefs.SetInt("Lifes", 3);
        InitScript.Instance.GetLife();
        Engine.ClickGUI("Add 1 Lifes");
        Assert.Equal(4, PlayerPrefs.GetInt("Lifes"));

        StartLevel(2);
        Engine.ClickGUI("Show API tests");
        // Game Win on level 2 opens the complete menu and unlocks level 3.
        Engine.ClickGUI("Game Win");
        Engine.Seconds(1.5f);
        Assert.True(Open("MenuComplete"));
        Assert.Equal(3, PlayerPrefs.GetInt("lastOpenedLevel"));

        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Engine.ClickGUI("Show API tests");
        // Clearing all prefs removes lastOpenedLevel along with every other key.
        Engine.ClickGUI("PlayerPrefs CLEAR ALL");
        Assert.False(PlayerPrefs.HasKey("lastOpenedLevel"));
    }

    [Fact]
    public void TheSmallScreensOpenAndCloseAsTheirScriptsSay()
    {
        PlayerPrefs.SetInt("OpenLevel", 10);
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        // Rate us cannot be closed on level 10.
        Assert.True(Engine.ClickButton("Canvas/RateButton"));
        Assert.True(Open("Rate"));
        Assert.True(GameObject.Find("Canvas/Rate/Close") == null);
        // The lucky wheel's tutorial closes only after three seconds, and opens the wheel.
        GameObject.Find("Canvas").transform.Find("LuckyWheelTutorial").gameObject.SetActive(true);
        Engine.ClickButton("Canvas/LuckyWheelTutorial/Close");
        Assert.True(Open("LuckyWheelTutorial"));
        Engine.Seconds(3f);
        Assert.True(Engine.ClickButton("Canvas/LuckyWheelTutorial/Open"));
        Assert.True(Open("LuckyWheelPopUp"));
        // Once the wheel has been opened, the same close tap works.
        Engine.ClickButton("Canvas/LuckyWheelTutorial/Close");
        Assert.False(Open("LuckyWheelTutorial"));
        // The cross promotion: coming soon, then the offer a moment later.
        Engine.Click(GameObject.Find("CrossPromo"));
        // Coming soon shows at once, and the offer appears only after a second.
        Assert.True(Open("ComingSoon"));
        Engine.Seconds(1f);
        Assert.True(GameObject.Find("Canvas/CrossPromoOffer") != null);
    }

    [Fact]
    public void TheBoostTutorialOnThePlayMenuLeadsToABooster()
    {
        // Progress at 22 with one star on level 21 is the state in which level 1's play menu shows
        // the boost tutorial.
        PlayerPrefs.SetInt("lastOpenedLevel", 22);
        PlayerPrefs.SetInt("Level.021.StarsCount", 1);
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Engine.Click(GameObject.Find("LevelsMap/Levels/Level1"));
        Assert.True(GameObject.Find("Canvas/MenuPlay/BoostTutorial") != null);
        // Picking the rocket replaces the tutorial with the rocket purchase panel.
        Assert.True(Engine.ClickButton("Canvas/MenuPlay/BoostTutorial/rocket"));
        Assert.True(GameObject.Find("Canvas/MenuPlay/BoostTutorial") == null);
        Assert.True(GameObject.Find("Canvas/MenuPlay/BuyRocket") != null);
    }
}
