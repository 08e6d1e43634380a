/*
 * Drives a character's Animator from game state and mouse input. Update runs an idle countdown and
 * plays the combo animation once when comboObject is active. A press shows an aim pose and a
 * release shows changeball or a shot, depending on where the press landed and whether DrawLine is
 * drawing. Update also plays one of two win animations the first time the state is Win. Delayed
 * Invoke calls to Idle and CheckEnd settle the character afterwards into idle, fear, sad or a win
 * pose.
 */
using UnityEngine;

public class Rooster : MonoBehaviour
{

    public Animator anim;
    Vector2 worldPos;
    bool winAction;
    bool doubleJoy = false;
    bool winActionTuna = false;
    private int randomWin;
    /// <summary>
    /// This flag is static, so once the combo animation has played, no Rooster plays it again while
    /// the flag stays true; nothing here clears it.
    /// </summary>
    public static bool onceTime = false;
    public static bool onceTimeWait = false;
    public GameObject comboObject;
    /// <summary>
    /// Countdown in seconds. While timerDown is false it schedules a delayed Idle each time it runs
    /// out.
    /// </summary>
    float timeLeft = 10;
    bool timerDown = true;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        winAction = false;
        // The int overload excludes the upper bound, so this is 0 or 1, which fixes win_1 or win_2
        // for this instance's lifetime.
        randomWin = UnityEngine.Random.Range(0, 2);
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;

        // Example: a release at time 0 sets timeLeft to 10 and timerDown to false. At about 10 s
        // Idle is scheduled for 13 s and the timer restarts, repeating every 10 s until a press,
        // the fear branch of Idle or a win sets timerDown to true.
        if (!timerDown && timeLeft < 0)
        {
            if (!onceTimeWait)
            {
                onceTimeWait = true;
            }
            Invoke("Idle", 3);
            timeLeft = 10;
        }

        if (!onceTime && comboObject.gameObject.activeSelf)
        {
            anim.CrossFade("combo1", 0.1f);
            onceTime = true;
            Invoke("Idle", 1);
            Invoke("CheckEnd", 1.5f);
        }

        // Input is read only in the New state, while the catapult grid's Busy is set and newBall2
        // is empty.
        if (GamePlay.Instance.GameStatus == GameState.New && mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy != null && mainscript.Instance.newBall2 == null)
        {
            if (Input.GetMouseButtonDown(0))
            {
                timerDown = true;
                timeLeft = 10;

                // Presses count only when none of these Canvas panels is active and the game is
                // neither paused nor in the tutorial.
                if (GameObject.Find("Canvas").transform.Find("OutOfMoves").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuGameOver").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuPreGameOver").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("PreTutorial").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuSettings").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("Quit").gameObject.activeSelf == false
                        && GamePlay.Instance.GameStatus != GameState.Pause && GamePlay.Instance.GameStatus != GameState.GameTutorial)
                {
                    // The press position is stored here and reused by the release branch, which
                    // does not recompute it.
                    worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    // The y bands [-6.6, -5.8] and [-4.5, -3.1], plus anything at or above 5.68,
                    // never start aiming. For example, y = -4.0 falls in the second band, so the
                    // pose is left unchanged.
                    if (worldPos.y > -5.8f || worldPos.y < -6.6f)
                    {
                        if (worldPos.y > -3.1f || worldPos.y < -4.5f)
                        {
                            if (worldPos.y < 5.68f && !mainscript.StopControl && !DrawLine._instance.draw)
                            {
                                // With one to three moves left the fearful aim pose is used; zero,
                                // or more than three, uses the normal one.
                                if (LevelData.LimitAmount <= 3 && LevelData.LimitAmount > 0)
                                {
                                    anim.CrossFade("aimfear", 0.1f);
                                }
                                else
                                {
                                    anim.CrossFade("aim", 0.1f);

                                }
                            }
                        }
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                timerDown = false;
                timeLeft = 10;

                if (GameObject.Find("Canvas").transform.Find("OutOfMoves").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuGameOver").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuPreGameOver").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("PreTutorial").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("MenuSettings").gameObject.activeSelf == false &&
                        GameObject.Find("Canvas").transform.Find("Quit").gameObject.activeSelf == false
                        && GamePlay.Instance.GameStatus != GameState.Pause && GamePlay.Instance.GameStatus != GameState.GameTutorial)
                {

                    if (worldPos.y > -5.8f || worldPos.y < -6.6f)
                    {
                        if (worldPos.y > -3.1f || worldPos.y < -4.5f)
                        {
                            // A release in the aiming area while a line was drawn counts as a
                            // shot, so idle and the end-of-shot check both follow after 0.5 s. Any
                            // other release, including one after a press inside a band, plays
                            // changeball.
                            if (worldPos.y < 5.68f && !mainscript.StopControl && DrawLine._instance.draw)
                            {
                                Invoke("Idle", 0.5f);
                                Invoke("CheckEnd", 0.5f);

                            }
                            else
                            {
                                Change();
                                Invoke("Idle", 0.5f);

                            }
                        }
                        else
                        {
                            Change();
                            Invoke("Idle", 0.5f);

                        }
                    }

                    else
                    {
                        Change();
                        Invoke("Idle", 0.5f);

                    }
                }
            }
        }

        // winActionTuna makes this fire once per instance, on the first frame the state is Win.
        if (winActionTuna == false && GamePlay.Instance.GameStatus == GameState.Win)
        {
            if (randomWin == 0)
            {
                anim.CrossFade("win_1", 0.1f);
            }
            else
            {
                anim.CrossFade("win_2", 0.1f);
            }
            winActionTuna = true;

        }

    }


    private void Change()
    {
        anim.CrossFade("changeball", 0.1f);
    }

    /// <summary>
    /// Runs after a shot. Being out of moves without a win shows sad. A win shows the chosen win
    /// animation, returns to idle 1.2 s later and sets winAction, which stops Idle from choosing
    /// fear.
    /// </summary>
    private void CheckEnd()
    {

        if (LevelData.LimitAmount == 0)
        {
            if (GamePlay.Instance.GameStatus != GameState.Win)
            {
                anim.CrossFade("sad", 0.1f);
            }

        }
        else if (GamePlay.Instance.GameStatus == GameState.Win)
        {
            if (randomWin == 0)
            {
                anim.CrossFade("win_1", 0.1f);
            }
            else
            {
                anim.CrossFade("win_2", 0.1f);
            }
            Invoke("Idle", 1.2f);
            timerDown = true;
            winAction = true;
        }
    }

    public void Idle()
    {
        // With one to three moves left, Idle does nothing if MenuComplete is showing or a win was
        // reached, leaving the current animation playing. Any other move count plays idle.
        if (LevelData.LimitAmount <= 3 && LevelData.LimitAmount > 0)
        {
            if (GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.activeSelf == false && winAction == false)
            {
                anim.CrossFade("fear", 0.1f);
                timerDown = true;
            }

        }
        else
        {
            anim.CrossFade("idle", 0.1f);

        }
    }

    public void ComboSound()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.comboJump);
    }

    public void ComboSound2()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.comboJump2);
    }
}
