using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level controller on the Main Camera: it loads the level, lets the launcher fill, fires the
/// loaded ball where the player releases, counts moves and score, and ends the level in Win when its
/// goal is met or in GameOver when the moves run out.
/// </summary>
public class mainscript : MonoBehaviour
{
    public static mainscript Instance;

    public int currentLevel;
    public GameObject boxCatapult;
    public GameObject boxSecond;
    public GameObject boxFirst;
    /// <summary>The ball in flight, until it has settled.</summary>
    public GameObject newBall;
    public GameObject newBall2;
    public bool targetBalls;
    public bool isBombExploded;
    public bool wait;
    public int TargetCounter1;
    public int TotalTargets;
    public float dropDownTime;
    public int potSounds;
    public float ballSpeed = 15f;

    public static List<BallColor> colorsDict = new List<BallColor>();
    public static bool StopControl;
    public static int Score;
    public static Vector3 lastBall;
    public static int twinBallControl;
    public static int randomChangeBallControl;
    public static int eatBallControl;

    private bool shooting;
    private bool ended;
    private bool boostersDue;

    private static readonly BallColor[] basicColors = new BallColor[] { BallColor.blue, BallColor.green, BallColor.red, BallColor.purple, BallColor.yellow };

    void Awake()
    {
        Instance = this;
        Score = 0;
        StopControl = false;
        twinBallControl = 0;
        randomChangeBallControl = 0;
        eatBallControl = 0;
        GamePlay.Instance.GameStatus = GameState.None;
    }

    void Start()
    {
        // The level number is kept as the map left it; an unset one starts at level 1.
        currentLevel = PlayerPrefs.GetInt(PlayerPrefs.GetInt("RewadLevels") == 5 ? "OpenLevel_reward" : "OpenLevel");
        if (currentLevel == 0)
        {
            currentLevel = 1;
        }
        if (!LevelData.LoadLevel(currentLevel))
        {
            Debug.LogError("Level " + currentLevel + " has no level file");
            return;
        }
        new MissionManager().InitScore(LevelData.requestMissions);
        creatorBall.Instance.CreateLevel();
        TargetCounter1 = 0;
        TotalTargets = 0;
        foreach (GameObject b in creatorBall.Instance.GridBalls())
        {
            if (IsTarget(b))
            {
                TotalTargets++;
            }
        }
        GetColorsInGame();
        // The launcher starts loaded; after each shot its slots refill in Play.
        boxCatapult.GetComponent<Grid>().Busy = createFirstBall(boxCatapult.transform.position);
        boxSecond.GetComponent<Grid>().Busy = createFirstBall(boxSecond.transform.position);
        if (BoostVariables.ExtraSwitchBallsBoost)
        {
            boxFirst.GetComponent<Grid>().Busy = createFirstBall(boxFirst.transform.position);
        }
        GamePlay.Instance.GameStatus = GameState.Playing;
        boostersDue = true;
        // The level's tutorial, if it has one, shows at its start.
        GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
    }

    /// <summary>
    /// Once the level's dynamite offer is closed, the boosters chosen on the play menu (rocket, ivy,
    /// lava) and those of the crown streak (an ivy and a lava for each crown past the first) are
    /// placed on the grid.
    /// </summary>
    void PlaceBoosters()
    {
        GameObject balls = creatorBall.Instance.Balls;
        int crowns = Mathf.Clamp(PlayerPrefs.GetInt("crownNumber") - 1, 0, 3);
        for (int i = 0; i < crowns; i++)
        {
            balls.GetComponent<CrownBoostIvy>().randomInterval();
            balls.GetComponent<CrownBoostLava>().randomInterval();
        }
        foreach (string boost in new string[] { "Rocket", "Ivy", "Lava" })
        {
            if (PlayerPrefs.GetInt(boost + "Active") == 1)
            {
                string count = boost.ToLower() + "Boost";
                PlayerPrefs.SetInt(count, PlayerPrefs.GetInt(count) - 1);
                if (boost == "Rocket")
                {
                    balls.GetComponent<CrownBoostRocket>().randomInterval();
                }
                else if (boost == "Ivy")
                {
                    balls.GetComponent<CrownBoostIvy>().randomInterval();
                }
                else
                {
                    balls.GetComponent<CrownBoostLava>().randomInterval();
                }
            }
        }
    }

    void Update()
    {
        // A dynamite taken places the boosters itself once it has landed.
        if (boostersDue && !PanelOpen("PreTutorial"))
        {
            boostersDue = false;
            if (!creatorBall.Instance.Balls.GetComponent<RewardedBoost>().dynamiteActive)
            {
                PlaceBoosters();
            }
        }
        GameState status = GamePlay.Instance.GameStatus;
        // The level may also be ended from outside (the test panel): it ends as it would in play.
        if (!ended && status == GameState.Win)
        {
            Win();
        }
        else if (!ended && status == GameState.GameOver)
        {
            GameOver();
        }
        // A closed shop, or a booster placed with no tutorial showing, lets play go on.
        if (status == GameState.WaitAfterClose2 || (status == GameState.GameTutorial && !PanelOpen("GameTutorial") && !PanelOpen("PreTutorial")))
        {
            GamePlay.Instance.GameStatus = status = GameState.Playing;
        }
        if (LevelData.mode == ModeGame.ClearAll)
        {
            TargetCounter1 = creatorBall.Instance.GridBalls().Count;
        }
        // The launcher refills in Play; once it holds its balls the player may shoot.
        if (status == GameState.Play && !shooting && boxCatapult.GetComponent<Grid>().Busy != null
            && (boxSecond.GetComponent<Grid>().Busy != null || LevelData.LimitAmount <= 1))
        {
            GamePlay.Instance.GameStatus = GameState.Playing;
        }
        if (shooting && newBall == null)
        {
            shooting = false;
            StartCoroutine(EndShot());
        }
        if (GamePlay.Instance.GameStatus == GameState.Playing && !shooting)
        {
            Aim();
        }
    }

    /// <summary>
    /// A press in the play area shows the aim line; its release fires the loaded ball toward the
    /// point released.
    /// </summary>
    void Aim()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool inPlayArea = (point.y > -5.8f || point.y < -6.6f) && (point.y > -3.1f || point.y < -4.5f) && point.y < 5.68f;
        if (Input.GetMouseButtonDown(0) && inPlayArea && !StopControl && !PopupOpen())
        {
            DrawLine._instance.draw = true;
        }
        else if (Input.GetMouseButtonUp(0) && DrawLine._instance.draw)
        {
            DrawLine._instance.draw = false;
            if (inPlayArea && !StopControl && !PopupOpen())
            {
                Fire(point);
            }
        }
    }

    bool PopupOpen()
    {
        foreach (string name in new string[] { "OutOfMoves", "GemsShop", "MenuComplete", "MenuGameOver", "MenuPreGameOver", "PreTutorial", "MenuSettings", "Quit" })
        {
            if (PanelOpen(name))
            {
                return true;
            }
        }
        return false;
    }

    static bool PanelOpen(string name)
    {
        GameObject canvas = GameObject.Find("Canvas");
        Transform panel = canvas == null ? null : canvas.transform.Find(name);
        return panel != null && panel.gameObject.activeSelf;
    }

    void Fire(Vector3 point)
    {
        GameObject shot = boxCatapult.GetComponent<Grid>().Busy;
        Vector2 direction = point - boxCatapult.transform.position;
        // A shot must go upward.
        if (shot == null || direction.y < 0.3f)
        {
            return;
        }
        ball b = shot.GetComponent<ball>();
        b.target = point;
        b.setTarget = true;
        b.newBall = false;
        b.enabled = true;
        shot.GetComponent<Rigidbody2D>().velocity = direction.normalized * ballSpeed;
        newBall = shot;
        shooting = true;
        PassLampTutorialStep();
        LevelData.LimitAmount--;
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.launching);
    }

    /// <summary>
    /// After a shot has settled and what it freed has fallen: the level is won, lost, or the launcher
    /// refills for the next shot.
    /// </summary>
    IEnumerator EndShot()
    {
        yield return new WaitForSeconds(0.5f);
        // A move pickup hit by the shot changes the moves when it lands.
        while (targetBalls)
        {
            yield return null;
        }
        // The twin, random-change and eat balls change every second shot; a tutorial's forced
        // colour holds for the first.
        twinBallControl++;
        randomChangeBallControl++;
        eatBallControl++;
        boxCatapult.GetComponent<Grid>().ballColorChange++;
        GetColorsInGame();
        if (GamePlay.Instance.GameStatus == GameState.Win || GamePlay.Instance.GameStatus == GameState.GameOver)
        {
            yield break;
        }
        if (IsGoalMet())
        {
            Win();
        }
        else if (LevelData.LimitAmount <= 0)
        {
            GameOver();
        }
        else if (GamePlay.Instance.GameStatus == GameState.Playing)
        {
            GamePlay.Instance.GameStatus = GameState.Play;
        }
    }

    /// <summary>
    /// A lamp tutorial's first step (levels 5, 7, 11 and 14) is passed by the level's next shot: the
    /// balls it lifted go back, its mask closes, and its lamp's step is due when the lamp fills.
    /// </summary>
    void PassLampTutorialStep()
    {
        int step = System.Array.IndexOf(new int[] { 5, 7, 11, 14 }, currentLevel);
        string[] keys = { "VendaTutorial", "GrowTutorial", "FireTutorial", "WaterTutorial" };
        if (step >= 0 && PlayerPrefs.GetInt(keys[step]) == 1)
        {
            GameTutorial tutorial = GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>();
            tutorial.PullBack(new string[] { "yellow", "green", "red", "blue" }[step]);
            if (tutorial.gameObject.activeSelf)
            {
                tutorial.PlayingTutorial();
            }
            PlayerPrefs.SetInt(keys[step], 2);
        }
    }

    /// <summary>
    /// Counts a target that has left the grid.
    /// </summary>
    public void CountTarget(GameObject b)
    {
        if (IsTarget(b))
        {
            TargetCounter1++;
        }
    }

    /// <summary>
    /// Modes with targets are won when every target has left the grid; the others when the grid is
    /// empty. The level's missions must be met as well.
    /// </summary>
    public bool IsGoalMet()
    {
        bool goal = HasTargets() ? TargetCounter1 >= TotalTargets : creatorBall.Instance.GridBalls().Count == 0;
        return goal && MissionManager.Instance.IsWin();
    }

    bool HasTargets()
    {
        return LevelData.mode != ModeGame.Vertical && LevelData.mode != ModeGame.Normal && LevelData.mode != ModeGame.ClearAll;
    }

    /// <summary>
    /// Whether a ball is one of the level's targets: the animals, keys, webs, eggs, giant balls, cage
    /// or chameleon that its mode asks to free.
    /// </summary>
    public bool IsTarget(GameObject b)
    {
        // A target the grow power overgrew keeps its tag in tagLastIvy.
        string tag = b.tag == "ivy" && !string.IsNullOrEmpty(b.GetComponent<ball>().tagLastIvy) ? b.GetComponent<ball>().tagLastIvy : b.tag;
        switch (LevelData.mode)
        {
            case ModeGame.Animals: return tag.StartsWith("animal");
            case ModeGame.Key: return tag.StartsWith("key");
            case ModeGame.SpiderWeb: return tag.StartsWith("FixedBall");
            case ModeGame.GiantBall: return tag.StartsWith("GiantBall");
            case ModeGame.Cage: return tag == "Cage";
            case ModeGame.Chameleon: return tag == "Chameleon";
            case ModeGame.Egg:
            case ModeGame.Rounded: return tag == "centerball";
            default: return false;
        }
    }

    void Win()
    {
        ended = true;
        GamePlay.Instance.GameStatus = GameState.Win;
        int stars = 1;
        for (int i = 1; i < LevelData.stars.Length; i++)
        {
            if (Score >= LevelData.stars[i])
            {
                stars = i + 1;
            }
        }
        if (PlayerPrefs.GetInt("RewadLevels") == 5)
        {
            // The reward map opens the level after the last one won.
            PlayerPrefs.SetInt("lastOpenedLevel_rewarded", Mathf.Max(PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), currentLevel));
            // Keyed as the reward timer clears them when the event ends.
            PlayerPrefs.SetInt("R_Level.00" + currentLevel + ".StarsCount", Mathf.Max(PlayerPrefs.GetInt("R_Level.00" + currentLevel + ".StarsCount"), stars));
        }
        else
        {
            AccountManager.Instance.SetStarCountByLevel(currentLevel, Mathf.Max(AccountManager.Instance.GetStarCountByLevel(currentLevel), stars));
            // The stars won go to the star box, and the win adds a crown to the streak.
            StarBoxManager.lastEarnedStars = stars;
            PlayerPrefs.SetInt("StarBoxCount", PlayerPrefs.GetInt("StarBoxCount") + stars);
            PlayerPrefs.SetInt("crownNumber", Mathf.Min(PlayerPrefs.GetInt("crownNumber") + 1, 4));
            PlayerPrefs.SetInt("Score" + currentLevel, Mathf.Max(PlayerPrefs.GetInt("Score" + currentLevel), Score));
            PlayerPrefs.SetInt(AccountManager.PLAYER_LAST_OPENED_LEVEL_KEY, Mathf.Max(PlayerPrefs.GetInt(AccountManager.PLAYER_LAST_OPENED_LEVEL_KEY), currentLevel + 1));
        }
        PlayerPrefs.Save();
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.winGame);
        CheckAds();
        Invoke("ShowMenuComplete", 1f);
    }

    void ShowMenuComplete()
    {
        GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.SetActive(true);
    }

    void GameOver()
    {
        ended = true;
        GamePlay.Instance.GameStatus = GameState.GameOver;
        // A lost level ends the crown streak.
        PlayerPrefs.SetInt("crownNumber", 0);
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.outOfMoves);
        CheckAds();
        Invoke("ShowGameOver", 1f);
    }

    /// <summary>
    /// The level's end is where the ads manager shows what it schedules.
    /// </summary>
    void CheckAds()
    {
        AdmostStart ads = FindObjectOfType<AdmostStart>();
        if (ads != null)
        {
            ads.CheckAdsEvents(GamePlay.Instance.GameStatus);
        }
    }

    /// <summary>
    /// The pre-game-over menu offers more moves first; without it the game-over menu shows.
    /// </summary>
    void ShowGameOver()
    {
        Transform preGameOver = GameObject.Find("Canvas").transform.Find("MenuPreGameOver");
        if (preGameOver != null)
        {
            preGameOver.gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("Canvas").transform.Find("MenuGameOver").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A tap on Change swaps the loaded ball with the next one.
    /// </summary>
    public void ChangeBall()
    {
        Grid catapult = boxCatapult.GetComponent<Grid>();
        Grid second = boxSecond.GetComponent<Grid>();
        if (shooting || catapult.Busy == null || second.Busy == null)
        {
            return;
        }
        GameObject loaded = catapult.Busy;
        catapult.Busy = second.Busy;
        second.Busy = loaded;
        catapult.Busy.transform.position = boxCatapult.transform.position;
        second.Busy.transform.position = boxSecond.transform.position;
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.changeBall);
    }

    public GameObject createFirstBall(Vector3 pos)
    {
        GetColorsInGame();
        GameObject b = creatorBall.Instance.createBall(pos, colorsDict[Random.Range(0, colorsDict.Count)]);
        b.GetComponent<ball>().newBall = true;
        return b;
    }

    /// <summary>
    /// The basic colours still in the grid; the level's colours while the grid has none.
    /// </summary>
    public void GetColorsInGame()
    {
        List<BallColor> colors = new List<BallColor>();
        foreach (GameObject b in creatorBall.Instance.GridBalls())
        {
            foreach (BallColor color in basicColors)
            {
                if (b.tag == color.ToString() && !colors.Contains(color))
                {
                    colors.Add(color);
                }
            }
        }
        for (int i = 0; colors.Count == 0 && i < basicColors.Length; i++)
        {
            if (i < Mathf.Max(1, LevelData.colors))
            {
                colors.Add(basicColors[i]);
            }
        }
        colorsDict = colors;
    }

    public void PopupScorePots(int score, Vector3 pos)
    {
        Score += score;
        if (MissionManager.Instance != null)
        {
            MissionManager.Instance.AddScore(score, MissionType.Score);
        }
    }

    /// <summary>
    /// Pops every ball left in the grid, as the level-cleared panel asks.
    /// </summary>
    public void destroyAllballsAllone()
    {
        foreach (GameObject b in creatorBall.Instance.GridBalls())
        {
            b.GetComponent<ball>().DestroySingle(b, 0.05f);
        }
    }

    public void SetPower(Powerups powerup)
    {
        boxCatapult.GetComponent<Grid>().Busy.GetComponent<ball>().powerUp = powerup;
    }

    public void SetPower2(PowerupsTwo powerup)
    {
        boxCatapult.GetComponent<Grid>().Busy.GetComponent<ball>().powerUp2 = powerup;
    }

    public void SetPower3(PowerupsThree powerup)
    {
        boxCatapult.GetComponent<Grid>().Busy.GetComponent<ball>().powerUp3 = powerup;
    }

    public void SetPower4(PowerupsFour powerup)
    {
        boxCatapult.GetComponent<Grid>().Busy.GetComponent<ball>().powerUp4 = powerup;
    }
}
