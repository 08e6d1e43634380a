/*
 * Turns one randomly drawn coloured ball among this object's children into an ivy ball, with a
 * short fly-in animation. randomInterval clears the search state and starts findBallsForIvy, which
 * scans the children. The scan finds the first child below y 5 and the last child, then calls
 * setIvy. setIvy keeps drawing indices in that range and rejects balls near giant balls, balls
 * with other tags and tutorial colours. For a chosen ball it retags it, logs an event and runs
 * FlyToBomb, which attaches the Ivy prefab and clears the active flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class CrownBoostIvy : MonoBehaviour
{
    /// <summary>
    /// Static handle set to the component in Start.
    /// </summary>
    public static CrownBoostIvy instance;

    /// <summary>
    /// Index of the child being scanned. After the scan it is one past the last child, which setIvy
    /// uses as its exclusive upper bound. It is reset to 0 once an ivy is placed.
    /// </summary>
    int counter;
    /// <summary>
    /// Index of the first child below y 5; the lower bound of every draw.
    /// </summary>
    int firstballnumber;
    public Transform firstball;
    public Transform lastball;
    public List<GameObject> giantBall;
    public List<GameObject> Balls;
    /// <summary>
    /// Indices already drawn in the current search, so setIvy can stop once the whole range is
    /// used. Only randomInterval clears it.
    /// </summary>
    HashSet<int> drawn = new HashSet<int>();
    bool AddIvy;

    /// <summary>
    /// Set by randomInterval and cleared at the end of FlyToBomb.
    /// </summary>
    public bool crownIvyActive;
    public static bool clearTargetFirst;
    public static bool clearTarget;

    // Use this for initialization
    void Start()
    {
        instance = this;
        AddIvy = true;
    }

    void StartBoosters()
    {

    }

    /// <summary>
    /// Walks children by recursion, one index per call, until the last child is known; with a low
    /// ball found it hands off to setIvy. It relies on GetChild throwing a UnityException past the
    /// last index. That throw marks the end.
    /// </summary>
    public void findBallsForIvy()
    {
        if (gameObject.transform.GetChild(counter) != null)
        {
            if (gameObject.transform.GetChild(counter).gameObject.transform.position.y < 5 && firstball == null)
            {
                firstball = gameObject.transform.GetChild(counter);
                firstballnumber = counter;
            }

            try
            {
                gameObject.transform.GetChild(counter + 1);
            }
            catch (UnityException)
            {
                lastball = gameObject.transform.GetChild(counter);
            }

            if (firstball != null && lastball == null)
            {
            }
        }
        // Counter advances even on the call that set lastball, so it ends one past it. Example:
        // five children, lastball found at counter 4, counter ends at 5.
        counter++;

        // With lastball set but no low ball found, the scan stops and no ivy is placed.
        if(lastball == null)
        {
            findBallsForIvy();
        }
        else if (firstball != null)
        {
            setIvy();
        }
    }

    void Update()
    {
        if ((LevelData.mode == ModeGame.ClearAll))
        {
            // In ClearAll mode the target counter follows the live child count every frame.
            mainscript.Instance.TargetCounter1 = gameObject.transform.childCount;
        }
    }

    void setIvy()
    {
        // The int overload excludes the upper bound. When counter is one past the last child,
        // every index from the first low ball to the last child can be picked. Example:
        // firstballnumber 3 and counter 8 give 3 to 7. Once every index was drawn and refused, the
        // board holds no ball for the ivy.
        if (drawn.Count == counter - firstballnumber)
        {
            return;
        }
        int selectRandomBall = Random.Range(firstballnumber, counter);
        drawn.Add(selectRandomBall);
        GameObject ballPos = gameObject.transform.GetChild(selectRandomBall).gameObject;

        #region Setting Ivy
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            // Collects at most TotalTargets giant balls; randomInterval empties the list for each use.
            if (gameObject.transform.GetChild(i).gameObject.tag.Contains("GiantBall") && giantBall.Count != mainscript.Instance.TotalTargets)
            {
                giantBall.Add(gameObject.transform.GetChild(i).gameObject);
            }
        }

        // Any ball within 0.5 units of a giant ball is rejected and another is drawn.
        foreach (GameObject GiantPos in giantBall)
        {
            for (int j = 0; j < giantBall.Count; j++)
            {
                // Converts the layer index into the bit mask OverlapCircleAll expects.
                int ballLayer = 1 << LayerMask.NameToLayer("Ball");
                Collider2D[] hitColliders = Physics2D.OverlapCircleAll(giantBall[j].transform.position, 0.5f, ballLayer);
                for (int k = 0; k < hitColliders.Length; k++)
                {
                    // Matches by name, not by reference, so any ball named like an overlapping one
                    // is rejected too.
                    if (ballPos.name == hitColliders[k].name)
                    {
                        setIvy();
                        return;
                    }
                }
            }
        }

        // Only these five colour tags can carry the ivy; any other tag leads to a fresh draw.
        if (ballPos.tag == "blue" || ballPos.tag == "green" || ballPos.tag == "red" || ballPos.tag == "purple" || ballPos.tag == "yellow")
        {
            // On levels 5, 7, 11 and 14, that level's tutorial colour is refused while its
            // tutorial pref is below 4.
            if (mainscript.Instance.currentLevel == 5 && PlayerPrefs.GetInt("VendaTutorial") < 4 && ballPos.tag == "yellow")
            {
                setIvy();
                return;
            }
            else if (mainscript.Instance.currentLevel == 7 && PlayerPrefs.GetInt("GrowTutorial") < 4 && ballPos.tag == "green")
            {
                setIvy();
                return;
            }
            else if (mainscript.Instance.currentLevel == 11 && PlayerPrefs.GetInt("FireTutorial") < 4 && ballPos.tag == "red")
            {
                setIvy();
                return;
            }
            else if (mainscript.Instance.currentLevel == 14 && PlayerPrefs.GetInt("WaterTutorial") < 4 && ballPos.tag == "blue")
            {
                setIvy();
                return;
            }

            int ivyBallpos = 0;

            if (LevelData.mode == ModeGame.Animals || LevelData.mode == ModeGame.Cage || LevelData.mode == ModeGame.Chameleon || LevelData.mode == ModeGame.Rounded)
            {
                ivyBallpos = 89;
            }
            else
            {
                ivyBallpos = 100;
            }

            // The tag must change before the coroutine starts, because FlyToBomb creates its
            // prefabs only for the "ivy" tag.
            ballPos.tag = "ivy";

            // Uses the OpenLevel pref as the level index and 1 as the value to sum.
            LogLEVEL_DESIGNEvent("begin_boost", 0, PlayerPrefs.GetInt("OpenLevel"), 0, 1);

            Debug.Log("begin_boost event");

            StartCoroutine(FlyToBomb(ballPos));

            // Lets the next search start from zero. The drawn and giantBall lists stay filled
            // until randomInterval runs.
            counter = 0;
            firstballnumber = 0;
        }
        else
        {
            setIvy();
        }
        #endregion
    }

    IEnumerator FlyToBomb(GameObject targetBall)
    {
        GameObject BombBoostTuto = null;

        if (targetBall.tag == "ivy")
        {
            BombBoostTuto = Instantiate(Resources.Load("Prefabs/IvyBoostTutorial")) as GameObject;
        }

        BombBoostTuto.transform.parent = GameObject.Find("Canvas").transform;
        BombBoostTuto.transform.localScale = new Vector3(1f, 1f, 1f);

        // Shows the tutorial prefab for 2.3 seconds before it flies.
        yield return new WaitForSeconds(2.3f);

        BombBoostTuto.GetComponentInChildren<Animator>().enabled = false;
        BombBoostTuto.transform.Find("Image").gameObject.transform.localScale = new Vector3(.7f, .7f, .7f);
        BombBoostTuto.GetComponentInChildren<Text>().enabled = false;
        // The target is read once, so the flight does not follow the ball if it moves afterwards.
        Vector3 targetPos = targetBall.transform.position;
        AnimationCurve curveX = new AnimationCurve(new Keyframe(0, BombBoostTuto.transform.position.x), new Keyframe(0.5f, targetPos.x));
        AnimationCurve curveY = new AnimationCurve(new Keyframe(0, BombBoostTuto.transform.position.y), new Keyframe(0.5f, targetPos.y));
        float startTime = Time.time;
        Vector3 startPos = BombBoostTuto.transform.position;
        float distCovered = 0;

        // distCovered holds elapsed seconds, not distance. The loop ends after 0.6 seconds, 0.1
        // past the last keyframe.
        while (distCovered < 0.6f)
        {
            distCovered = (Time.time - startTime);
            // The two-argument constructor sets z to 0.
            BombBoostTuto.transform.position = new Vector3(
                curveX.Evaluate(distCovered),
                curveY.Evaluate(distCovered));
            yield return new WaitForEndOfFrame();
        }

        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.dynamiteAlight);
        GameObject bomb = null;

        if (targetBall.tag == "ivy")
        {
            bomb = Instantiate(Resources.Load("Prefabs/Ivy")) as GameObject;
        }

        bomb.transform.SetParent(targetBall.transform);
        bomb.transform.localPosition = new Vector3(0, 0, 0);
        // Clears the ball's own sprite so only the attached Ivy shows.
        targetBall.GetComponent<SpriteRenderer>().sprite = null;

        Destroy(BombBoostTuto);

        // Switches to the tutorial state unless the level is already complete.
        if (GamePlay.Instance.GameStatus != GameState.LevelComplete)
        {
            GamePlay.Instance.GameStatus = GameState.GameTutorial;
        }

        PlayerPrefs.SetInt("IvyActive", 0);
        crownIvyActive = false;
    }

    public void LogLEVEL_DESIGNEvent(string label, int value, int level_Index, int score, double valToSum)
    {
        // Sends a LEVEL_DESIGN app event through the Facebook SDK, with valToSum as its float
        // value and the other arguments as parameters.
        FB.LogAppEvent("LEVEL_DESIGN", (float)valToSum,new Dictionary<string, object>()
        {
            {"Label",label }
            ,{ "Value", value}
            ,{ "Level_Index",level_Index}
            ,{ "Score", score}
        });
    }

    /// <summary>
    /// Starts each placement. It must run before every new search, because drawn, giantBall and the
    /// scan fields persist between searches.
    /// </summary>
    public void randomInterval()
    {
        firstball = null;
        lastball = null;
        counter = 0;
        firstballnumber = 0;
        drawn.Clear();
        giantBall.Clear();
        crownIvyActive = true;
        findBallsForIvy();
    }
}
