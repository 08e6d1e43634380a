/*
 * Each instance is one ball slot whose behaviour depends on its GameObject name: "boxCatapult",
 * "boxSecond" or "boxFirst". Update moves balls along the queue boxFirst to boxSecond to
 * boxCatapult by bouncing the neighbour's ball into an empty slot, or by asking mainscript for a
 * new ball. A slot is cleared again once its ball moves far enough away. The catapult instance
 * also sorts the level's special balls by tag after a delay, then recolours them whenever
 * mainscript raises a control flag. The static flags waitForAnim, firstBall and eatBallActive are
 * shared by every instance, while mainscript.Instance.wait gates all refilling.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;

public class Grid : MonoBehaviour
{

    /// <summary>
    /// The ball currently held by this slot, or null when empty; Update tests it every frame to
    /// decide between refilling and releasing.
    /// </summary>
    [SerializeField]
    GameObject busy;
    GameObject[] meshes;
    /// <summary>
    /// Only assignments through this property apply ball bookkeeping; Update mostly writes the busy
    /// field directly, so those paths skip the sorting order and mesh link set here.
    /// </summary>
    public GameObject Busy
    {
        get { return busy; }
        set
        {
            // Sorting and the back-link are applied only to a non-null object with a ball
            // component whose NotSorting flag is false; any other value is stored unchanged.
            if (value != null && value.GetComponent<ball>() != null && !value.GetComponent<ball>().NotSorting)
            {
                // The order falls as the slot sits higher: at y = 0 it is floor(1/10 × 100) = 10,
                // at y = -5 it is floor(1/5 × 100) = 20, so lower slots draw on top.
                value.GetComponent<SpriteRenderer>().sortingOrder = Mathf.FloorToInt((1 / (transform.position.y + 10)) * 100);
                value.GetComponent<ball>().mesh = gameObject;
                // These three tags override the position-based order with a fixed 100, so they
                // draw above any slot whose y gives a smaller value.
                if (value.tag == "centerball" || value.tag == "Cage" || value.tag == "Chameleon")
                {
                    value.GetComponent<SpriteRenderer>().sortingOrder = 100;
                }
            }
            busy = value;
        }
    }
    public GameObject Balls;
    bool destroyed;
    public float offset;
    bool triggerball;
    public GameObject boxFirst;
    public GameObject boxSecond;
    public GameObject circle;    
    /// <summary>
    /// Shared by all Grid instances; while true it blocks the wait-reset scheduling, every refill
    /// and every release in Update.
    /// </summary>
    public static bool waitForAnim;
    /// <summary>
    /// Set true by every instance in Start and cleared the first time ChangeBallStart runs.
    /// </summary>
    public static bool firstBall;
    public int row;
    public int col;
    /// <summary>
    /// The three lists below are filled only on the catapult, by ListBall, from tags on the
    /// children of Balls.
    /// </summary>
    public List<GameObject> twinBall;
    public List<GameObject> randomChangeBall;
    public List<GameObject> eatBall;
    /// <summary>
    /// Snapshot of Balls' children taken once in ListBall; children added later are not included.
    /// </summary>
    public List<GameObject> ballsChild = new List<GameObject>();
    Sprite eatBallSp1;
    Sprite eatBallSp2;
    Sprite eatBallSpBlue;
    Sprite eatBallSpGreen;
    Sprite eatBallSpRed;
    Sprite eatBallSpPurple;
    Sprite eatBallSpYellow;
    /// <summary>
    /// Shared toggle that selects which direction the next eat-ball swap goes; ListBall resets it
    /// to false.
    /// </summary>
    public static bool eatBallActive;
    /// <summary>
    /// Reset to 0 in Start on the catapult; the tutorial colour forcing in Update runs while it is
    /// below 1.
    /// </summary>
    public int ballColorChange;
    void Start()
    {
        // Only the catapult gathers and classifies the special balls; the other slots skip
        // ListBall.
        if (gameObject.name == "boxCatapult")
        {
            ballColorChange = 0;
         StartCoroutine(ListBall());
        }
        firstBall = true;
        // The circle reference is only touched on boxFirst, shown when the extra-switch boost is
        // on and hidden otherwise; other slots never read it.
        if (BoostVariables.ExtraSwitchBallsBoost == true && gameObject.name == "boxFirst")
        {
            circle.gameObject.SetActive(true);
        }
        else if (gameObject.name == "boxFirst" && BoostVariables.ExtraSwitchBallsBoost == false)
        {
            circle.gameObject.SetActive(false);
        }        
    }

    /// <summary>
    /// Runs once on the catapult: after 3 seconds it copies Balls' current children, sorts them
    /// into the special-ball lists and loads the eat-ball sprites Update swaps in.
    /// </summary>
    IEnumerator ListBall()
    {

        yield return new WaitForSeconds(3);
        for (int i = 0; i < Balls.transform.childCount; i++)
        {
            ballsChild.Add(Balls.transform.GetChild(i).gameObject);            
        }

        foreach (var item in ballsChild)
            {

                // The checks run in order, so each child joins at most one list: an exact
                // "twinBall" tag first, then any tag containing "randomChange", then any
                // containing "eatBall".
                if (item.tag == "twinBall")
                {
                    twinBall.Add(item);
                }
                else if (item.tag.Contains("randomChange"))
                {
                    randomChangeBall.Add(item);
                }
            else if (item.tag.Contains("eatBall"))
            {
                eatBall.Add(item);
            }
        }
        // Resources.Load returns null for a missing asset, so an absent sprite leaves that field
        // null and the later swap would clear the renderer's sprite.
        eatBallSp1 = Resources.Load<Sprite>("eatball");
        eatBallSp2 = Resources.Load<Sprite>("eatball2");
        eatBallSpBlue = Resources.Load<Sprite>("eatBallBlue");
        eatBallSpGreen = Resources.Load<Sprite>("eatBallGreen"); 
        eatBallSpRed = Resources.Load<Sprite>("eatBallRed"); 
        eatBallSpPurple = Resources.Load<Sprite>("eatBallPurple"); 
        eatBallSpYellow = Resources.Load<Sprite>("eatBallYellow");
        eatBallActive = false;
    }
    /// <summary>
    /// Per frame, in order: the catapult pushes its ball's colour to special balls and forces
    /// tutorial colours, then an empty slot tries to refill, then a held ball is released once it
    /// drifts away.
    /// </summary>
    void Update()
    {
        // While both conditions hold, one addBallAgain is scheduled; 3 seconds later it clears wait.
        if (!waitForAnim && mainscript.Instance.wait && !IsInvoking("addBallAgain"))
        {
            Invoke("addBallAgain", 3f);
        }
        // All catapult-only colour logic needs a held ball, because the loaded ball's tag or
        // colour is the input.
        if (name == "boxCatapult" && busy != null)
        {
            // The held ball's tag is taken as its colour name; only the five tags in the switch
            // below recolour twin balls, and any other tag leaves them unchanged.
            string busyName = busy.gameObject.tag;
            if (twinBall.Count != 0 && mainscript.twinBallControl == 2 || mainscript.twinBallControl == 3)
            {
                for (int i = 0; i < twinBall.Count; i++)
                {
                    // Destroyed entries stay in the list and compare equal to null, so they are
                    // skipped instead of throwing.
                    if (twinBall[i] != null)
                    {
                        switch (busyName)
                        {
                            case "blue":
                                twinBall[i].GetComponent<ColorBallScript>().ChangeTwinBallColor(BallColor.blue);
                                break;
                            case "green":
                                twinBall[i].GetComponent<ColorBallScript>().ChangeTwinBallColor(BallColor.green);
                                break;
                            case "red":
                                twinBall[i].GetComponent<ColorBallScript>().ChangeTwinBallColor(BallColor.red);
                                break;
                            case "purple":
                                twinBall[i].GetComponent<ColorBallScript>().ChangeTwinBallColor(BallColor.purple);
                                break;
                            case "yellow":
                                twinBall[i].GetComponent<ColorBallScript>().ChangeTwinBallColor(BallColor.yellow);
                                break;
                        }
                    }
                    
                }
                // Resetting the shared flag makes each raised signal recolour the twin balls once
                // instead of every frame.
                mainscript.twinBallControl = 0;
            }
            
            if (randomChangeBall.Count != 0 && mainscript.randomChangeBallControl == 2)
            {
            for (int i = 0; i < randomChangeBall.Count; i++)
            {
                if (randomChangeBall[i] != null)
                {
                    randomChangeBall[i].GetComponent<ColorBallScript>().RandomChangeBallColor();
                }

            }
            // Same one-shot reset as for twin balls, so each signal randomises each listed ball
            // exactly once.
            mainscript.randomChangeBallControl = 0;
            }

            if(eatBall.Count != 0 && mainscript.eatBallControl == 2)
            {
            for (int i = 0; i < eatBall.Count; i++)
            {
                if (eatBall[i] != null)
                {
                    // When the toggle is true, each eat ball goes back to the first sprite and
                    // takes the tag named by its ColorBallScript mainColor.
                    if (eatBallActive == true)
                    {
                        eatBall[i].GetComponent<SpriteRenderer>().sprite = eatBallSp1;
                        eatBall[i].gameObject.tag = eatBall[i].GetComponent<ColorBallScript>().mainColor.ToString();
                    }
                    else
                    {
                            // When the toggle is false, a coloured eat-ball tag selects its
                            // matching sprite and is replaced by the plain colour name, for
                            // example "eatBallRed" becomes "red"; plain "eatBall" only swaps to
                            // the second sprite and keeps its tag.
                            switch (eatBall[i].gameObject.tag)
                            {
                                case "eatBall":
                                    eatBall[i].GetComponent<SpriteRenderer>().sprite = eatBallSp2;
                                    break;
                                case "eatBallBlue":
                                    eatBall[i].GetComponent<SpriteRenderer>().sprite = eatBallSpBlue;
                                    eatBall[i].gameObject.tag = "blue";
                                    break;
                                case "eatBallGreen":
                                    eatBall[i].GetComponent<SpriteRenderer>().sprite = eatBallSpGreen;
                                    eatBall[i].gameObject.tag = "green";
                                    break;
                                case "eatBallRed":
                                    eatBall[i].GetComponent<SpriteRenderer>().sprite = eatBallSpRed;
                                    eatBall[i].gameObject.tag = "red";
                                    break;
                                case "eatBallPurple":
                                    eatBall[i].GetComponent<SpriteRenderer>().sprite = eatBallSpPurple;
                                    eatBall[i].gameObject.tag = "purple";
                                    break;
                                case "eatBallYellow":
                                    eatBall[i].GetComponent<SpriteRenderer>().sprite = eatBallSpYellow;
                                    eatBall[i].gameObject.tag = "yellow";
                                    break;                            
                                default:
                                    break;
                            }
                        }
                   
                }

            }
                // Flipped once after the loop, so every eat ball changes together and the next
                // signal runs the other branch.
                eatBallActive = !eatBallActive;
                mainscript.eatBallControl = 0;
            }

            // On the tutorial levels 5, 7, 10, 11, 14, 17 and 20, the loaded ball and the ball
            // waiting in boxSecond are forced to one colour every frame while the condition holds;
            // the else-if chain means only the current level's branch can run.
            if ((mainscript.Instance.currentLevel == 5 && GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().MaskTutorial[1].gameObject.activeSelf == true) ||
                (mainscript.Instance.currentLevel == 5 && ballColorChange < 1))
            {
                // Comparing with mainColor first avoids calling SetColor each frame once the
                // colour already matches.
                if (busy.gameObject.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                {
                    busy.gameObject.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                }

                // boxSecond may be empty between refills, so its ball is checked for null before
                // its colour is read.
                if (boxSecond.gameObject.GetComponent<Grid>().busy != null)
                {
                    if (boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                    {
                        boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                    }
                }
            }
            else if ((mainscript.Instance.currentLevel == 7 && GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().MaskTutorial[4].gameObject.activeSelf == true) ||
                    (mainscript.Instance.currentLevel == 7 && ballColorChange < 1))
            {
                if (busy.gameObject.GetComponent<ColorBallScript>().mainColor != BallColor.green)
                {
                    busy.gameObject.GetComponent<ColorBallScript>().SetColor(BallColor.green);
                }

                if (boxSecond.gameObject.GetComponent<Grid>().busy != null)
                {
                    if (boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().mainColor != BallColor.green)
                    {
                        boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().SetColor(BallColor.green);
                    }
                }
            }
            else if ((mainscript.Instance.currentLevel == 10 && PlayerPrefs.GetInt("VendaGrowCombine") == 0) ||
                    (mainscript.Instance.currentLevel == 10 && ballColorChange < 1))
            {
                if (busy.gameObject.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                {
                    busy.gameObject.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                }

                if (boxSecond.gameObject.GetComponent<Grid>().busy != null)
                {
                    if (boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                    {
                        boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                    }
                }
            }
            else if ((mainscript.Instance.currentLevel == 11 && GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().MaskTutorial[9].gameObject.activeSelf == true) ||
                    (mainscript.Instance.currentLevel == 11 && ballColorChange < 1))
            {
                if (busy.gameObject.GetComponent<ColorBallScript>().mainColor != BallColor.red)
                {
                    busy.gameObject.GetComponent<ColorBallScript>().SetColor(BallColor.red);
                }

                if (boxSecond.gameObject.GetComponent<Grid>().busy != null)
                {
                    if (boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().mainColor != BallColor.red)
                    {
                        boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().SetColor(BallColor.red);
                    }
                }
            }
            else if ((mainscript.Instance.currentLevel == 14 && GameObject.Find("Canvas").transform.Find("GameTutorial").GetComponent<GameTutorial>().MaskTutorial[12].gameObject.activeSelf == true) ||
                    (mainscript.Instance.currentLevel == 14 && ballColorChange < 1))
            {
                if (busy.gameObject.GetComponent<ColorBallScript>().mainColor != BallColor.blue)
                {
                    busy.gameObject.GetComponent<ColorBallScript>().SetColor(BallColor.blue);
                }

                if (boxSecond.gameObject.GetComponent<Grid>().busy != null)
                {
                    if (boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().mainColor != BallColor.blue)
                    {
                        boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().SetColor(BallColor.blue);
                    }
                }
            }
            else if ((mainscript.Instance.currentLevel == 17 && PlayerPrefs.GetInt("VendaGrowWaterCombine") == 0) ||
                    (mainscript.Instance.currentLevel == 17 && ballColorChange < 1))
            {
                if (busy.gameObject.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                {
                    busy.gameObject.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                }

                if (boxSecond.gameObject.GetComponent<Grid>().busy != null)
                {
                    if (boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                    {
                        boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                    }
                }
            }
            else if ((mainscript.Instance.currentLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 0) ||
                    (mainscript.Instance.currentLevel == 20 && ballColorChange < 1))
            {
                if (busy.gameObject.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                {
                    busy.gameObject.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                }

                if (boxSecond.gameObject.GetComponent<Grid>().busy != null)
                {
                    if (boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().mainColor != BallColor.yellow)
                    {
                        boxSecond.gameObject.GetComponent<Grid>().busy.GetComponent<ColorBallScript>().SetColor(BallColor.yellow);
                    }
                }
            }
        }
        // Refilling needs both an empty slot and mainscript's wait flag cleared; addBallAgain,
        // scheduled above, clears that flag 3 seconds after it is raised.
        if (busy == null && !mainscript.Instance.wait)
        {
            GameObject box = null;
            GameObject ball = null;
            if (name == "boxCatapult" && !waitForAnim && !mainscript.Instance.wait)
            {
                // The catapult reloads only from boxSecond; if boxSecond is empty as well, nothing
                // happens this frame.
                box = boxSecond;
                ball = box.GetComponent<Grid>().busy;

                if (ball != null)
                {
                    ball.GetComponent<bouncer>().bounceToCatapult(transform.position);
                    // The order is set here because busy is assigned directly below, which skips
                    // the property's position-based sorting.
                    ball.GetComponent<SpriteRenderer>().sortingOrder = 5;
                    busy = ball;
                    // The source slot is cleared through the property; with a null value only the
                    // field is changed.
                    box.GetComponent<Grid>().Busy = null;
                    // The "Change" object under the camera is hidden while the catapult takes a
                    // ball; ChangeBallStart shows it again 0.5 seconds after boxSecond refills.
                    GameObject.Find("Main Camera").transform.Find("Change").gameObject.SetActive(false);
                }
            }
            else if (name == "boxSecond" && !waitForAnim && !mainscript.Instance.wait)
            {
                // New balls reach boxSecond only in the Play, Win and WaitForTarget2 states, and
                // only while LevelData.LimitAmount is above 0.
                if (GamePlay.Instance.GameStatus == GameState.Play || GamePlay.Instance.GameStatus == GameState.Win || GamePlay.Instance.GameStatus == GameState.WaitForTarget2)
                {
                    if (LevelData.LimitAmount > 0)
                    {
                        // With the boost on, boxSecond pulls boxFirst's ball forward; without it,
                        // boxSecond is the back of the queue and mainscript creates a new ball at
                        // its position.
                        if (BoostVariables.ExtraSwitchBallsBoost == true)
                        {
                            box = boxFirst;
                            ball = box.GetComponent<Grid>().busy;
                            if (ball != null)
                            {
                                ball.GetComponent<bouncer>().bounceTo(transform.position);
                                ball.GetComponent<SpriteRenderer>().sortingOrder = 4;
                                busy = ball;
                                box.GetComponent<Grid>().Busy = null;
                                StartCoroutine(ChangeBallStart());
                            }
                        }
                        else
                        {
                            busy = Camera.main.GetComponent<mainscript>().createFirstBall(transform.position);
                            StartCoroutine(ChangeBallStart());
                        }


                    }
                }
            }
            else if (name == "boxFirst" && !waitForAnim && !mainscript.Instance.wait)
            {
                // boxFirst is only used as a queue slot under the boost, so it creates balls under
                // the same state and limit checks plus the boost flag.
                if (GamePlay.Instance.GameStatus == GameState.Play || GamePlay.Instance.GameStatus == GameState.Win || GamePlay.Instance.GameStatus == GameState.WaitForTarget2)
                {
                    if (LevelData.LimitAmount > 0)
                    {
                        if (BoostVariables.ExtraSwitchBallsBoost == true)
                        {
                            busy = Camera.main.GetComponent<mainscript>().createFirstBall(transform.position);
                        }
                    }
                }
            }
        }
        // Release distances differ per slot: the catapult frees its ball beyond 1.6 units once the
        // ball's setTarget is true, for example a shot ball 2 units away; boxFirst frees at 2
        // units and boxSecond at 0.9.
        if (busy != null && !waitForAnim)
        {
            if (name == "boxCatapult")
            {
                if (Vector3.Distance(transform.position, busy.transform.position) > 1.6 && busy.GetComponent<ball>().setTarget)
                {
                    busy = null;
                }
            }
            else if (name == "boxFirst")
            {
                // With the boost on, boxFirst and boxSecond never release by distance; their ball
                // is cleared only when the next slot pulls it forward through Busy = null.
                if (BoostVariables.ExtraSwitchBallsBoost == false)
                {
                    if (Vector3.Distance(transform.position, busy.transform.position) > 2f)
                    {
                        busy = null;
                    }
                }
            }
            else if (name == "boxSecond")
            {
                if (BoostVariables.ExtraSwitchBallsBoost == false)
                {
                    if (Vector3.Distance(transform.position, busy.transform.position) > 0.9f)
                    {
                        busy = null;
                    }
                }
            }
        }
    }

    ///this is for change ball start with box Second
    private IEnumerator ChangeBallStart()
    {
        if (firstBall == true)
        {

            firstBall = false;
        }
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Main Camera").transform.Find("Change").gameObject.SetActive(true);

        // PlayerPrefs.GetInt returns 0 for a missing key, so each tutorial shows on its level
        // until its key is stored as 1, after which it never shows again.
        if (mainscript.Instance.currentLevel == 3 &&
            PlayerPrefs.GetInt("ChangeBall") == 0)
        {
            PlayerPrefs.SetInt("ChangeBall", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

        if (mainscript.Instance.currentLevel == 6 &&
                PlayerPrefs.GetInt("VendaBuyTutorial") == 0)
        {
            PlayerPrefs.SetInt("VendaBuyTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

        if (mainscript.Instance.currentLevel == 8 &&
                PlayerPrefs.GetInt("GrowBuyTutorial") == 0)
        {
            PlayerPrefs.SetInt("GrowBuyTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

        if (mainscript.Instance.currentLevel == 12 &&
                PlayerPrefs.GetInt("FireBuyTutorial") == 0)
        {
            PlayerPrefs.SetInt("FireBuyTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

        if (mainscript.Instance.currentLevel == 15 &&
                PlayerPrefs.GetInt("WaterBuyTutorial") == 0)
        {
            PlayerPrefs.SetInt("WaterBuyTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }


        if (mainscript.Instance.currentLevel == 21 &&
                PlayerPrefs.GetInt("ColorballTutorial") == 0)
        {
            PlayerPrefs.SetInt("ColorballTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

        if (mainscript.Instance.currentLevel == 30 &&
                PlayerPrefs.GetInt("FireballTutorial") == 0)
        {
            PlayerPrefs.SetInt("FireballTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

        if (mainscript.Instance.currentLevel == 48 &&
                PlayerPrefs.GetInt("RainbowTutorial") == 0)
        {
            PlayerPrefs.SetInt("RainbowTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

        if (mainscript.Instance.currentLevel == 57 &&
               PlayerPrefs.GetInt("AimTutorial") == 0)
        {
            PlayerPrefs.SetInt("AimTutorial", 1);
            GameObject.Find("Canvas").transform.Find("GameTutorial").gameObject.SetActive(true);
        }

    }
    void setColorTag(GameObject ball)
    {
        if (ball.name.IndexOf("Orange") > -1)
        {
            ball.tag = "Fixed";

        }
        else if (ball.name.IndexOf("Red") > -1)
        {
            ball.tag = "Fixed";

        }
        else if (ball.name.IndexOf("Yellow") > -1)
        {
            ball.tag = "Fixed";
        }
    }
    /// <summary>
    /// An empty slot claims any touching object whose name contains "ball", matched
    /// case-sensitively; it is assigned to the field directly, so the property's sorting is not
    /// applied.
    /// </summary>
    void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.name.IndexOf("ball") > -1 && busy == null)
        {
            busy = other.gameObject;
        }
    }

    void OnTriggerExit(Collider other)
    {
    }

    /// <summary>
    /// Clears the slot and retags this object "Mesh"; Unity destroys the held ball at the end of
    /// the frame, so only the field is null right away.
    /// </summary>
    public void destroy()
    {
        tag = "Mesh";
        Destroy(busy);
        busy = null;
    }

    /// <summary>
    /// Invoked by name from Update; it only clears mainscript's wait flag so empty slots can refill
    /// on later frames.
    /// </summary>
    public void addBallAgain()
    {
        mainscript.Instance.wait = false;

    }
}

class ivyBubble
{

}
