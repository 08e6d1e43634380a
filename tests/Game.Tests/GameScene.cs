using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A test on the game's scenes as the host builds them.
/// </summary>
public abstract class GameScene : EngineTest
{
    protected GameScene()
    {
        Scenes.Register();
        SeenToday();
        BoostVariables.resetChange();
    }

    /// <summary>A player who has launched the game before and spent the first life.</summary>
    protected static void PlayedBefore()
    {
        PlayerPrefs.SetInt("Lauched", 1);
        PlayerPrefs.SetInt("FirstPlay", 5);
    }

    /// <summary>Plays a level with one move left and misses: the level is lost.</summary>
    protected void LoseLevel(int level)
    {
        StartLevel(level);
        LevelData.LimitAmount = 1;
        Shoot(0f, 3f);
        Settle();
    }

    /// <summary>The daily reward was taken today and the last batch of new levels open, so the map
    /// offers neither, whatever today's date.</summary>
    protected static void SeenToday()
    {
        PlayerPrefs.SetString("LastRewardTime", System.DateTime.Now.ToString("O"));
        PlayerPrefs.SetInt("UnlockStage", (Resources.Load("LevelUnlock") as TextAsset).text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length - 1);
    }

    /// <summary>Loads the game scene at a level, runs frames until the launcher is loaded, and goes on
    /// without the dynamite offered.</summary>
    protected void StartLevel(int level, bool declineDynamite = true)
    {
        PlayerPrefs.SetInt("OpenLevel", level);
        SceneManager.LoadScene("game");
        for (int i = 0; i < 300 && GamePlay.Instance.GameStatus != GameState.Playing; i++)
        {
            Engine.Frames(1);
        }
        if (declineDynamite)
        {
            Engine.ClickButton("Canvas/PreTutorial/Close");
        }
        Engine.Frames(20);
    }

    protected static GameObject Loaded
    {
        get { return mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy; }
    }

    /// <summary>Presses and releases at a world point, as the player's finger would.</summary>
    protected static void Shoot(float x, float y)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Engine.PressMouse(screen);
        Engine.ReleaseMouse(screen);
    }

    /// <summary>Runs frames until the shot has settled and the launcher is ready again, or the level ended.</summary>
    protected static void Settle()
    {
        for (int i = 0; i < 600 && mainscript.Instance.newBall != null; i++)
        {
            Engine.Frames(1);
        }
        Engine.Frames(40);
        for (int i = 0; i < 600 && GamePlay.Instance.GameStatus == GameState.Play; i++)
        {
            Engine.Frames(1);
        }
        Engine.Frames(90);
    }

    protected static int GridBalls(string tag)
    {
        return creatorBall.Instance.GridBalls().Count(b => b.tag == tag);
    }

    protected static bool Open(string panel)
    {
        Transform t = GameObject.Find("Canvas").transform.Find(panel);
        return t != null && t.gameObject.activeSelf;
    }
}
