/*
 * Counts down a period of unlimited lives and ends it when the time runs out. LifeTime turns a
 * stored duration code into seconds. On the first Update after enabling or resuming,
 * CheckPassedTime subtracts the time spent away since the InitScript.DateOfExit3 stamp, and
 * TimeCount then subtracts each frame's time from InitScript.RestLifeTimer3. When the period ends,
 * the unlimited flags and the stored duration in PlayerPrefs are cleared, InitScript's
 * Restore5Lifes is called and the Canvas swaps its unlimited lives object for the normal lives
 * object. Update also writes the remaining time as text on objects named LifesTimer or
 * LifesTimerUnlimited.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
public class LIFESAddUnlimited : MonoBehaviour
{

   
     public static LIFESAddUnlimited Instance;
    /// <summary>
    /// Text component on this object, fetched in Start and written by Update with the countdown or
    /// a status word.
    /// </summary>
    Text text;
    /// <summary>
    /// Length of the unlimited period in seconds, shared by every instance because it is static;
    /// zero means no duration is set, and the value is persisted under the TotalTimeForRestLife
    /// key.
    /// </summary>
    public static float TotalTimeForRestLife;
    /// <summary>
    /// Stays false until CheckPassedTime has caught up for the time spent away; while it is true,
    /// Update counts down by frame time instead. OnEnable and resuming from pause set it back to
    /// false so the catch-up runs again.
    /// </summary>
    private bool startTimer = false;
    private DateTime templateTime;

    /// <summary>
    /// Hour, minute and second parts that LifeTime sets for each duration code and sums into
    /// TotalTimeForRestLife.
    /// </summary>
    public float TotalTimeForRestLifeHours;
    public float TotalTimeForRestLifeMin;
    public float TotalTimeForRestLifeSec;


  /// <summary>
  /// Duration code read from PlayerPrefs: 1, 2, 3, 4, 6, 8, 10, 12 and 24 mean that many hours, and
  /// 6005 through 6030 in steps of five mean their last two digits in minutes; any other code
  /// matches no case.
  /// </summary>
  public int UnlimitedLifeTime;


    void Start()
    {
        text = GetComponent<Text>();

    }

    /// <summary>
    /// Loads the duration code and the stored total. A stored total above zero is kept as it is,
    /// and only a stored zero is rebuilt from the code. A negative stored total matches neither
    /// branch and stays as it is. The rebuilt total is not written back to PlayerPrefs here.
    /// </summary>
    public void LifeTime()
    {

UnlimitedLifeTime=PlayerPrefs.GetInt("UnlimitedLifeTime");



      TotalTimeForRestLife = PlayerPrefs.GetFloat("TotalTimeForRestLife");
        
        if (TotalTimeForRestLife > 0)
        {
            TotalTimeForRestLife = PlayerPrefs.GetFloat("TotalTimeForRestLife");

        }
        else if (TotalTimeForRestLife == 0)
        {

            // Each case computes hours*3600 + minutes*60 + seconds: code 6 gives 6*3600 = 21600
            // seconds, and code 6015 gives 15*60 = 900. An unknown code falls to default and
            // leaves the total at zero.
            switch (UnlimitedLifeTime)

            {
                case 1:

                    {
                        TotalTimeForRestLifeHours = 1;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 2:

                    {
                        TotalTimeForRestLifeHours = 2;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 3:

                    {
                        TotalTimeForRestLifeHours = 3;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }

                case 4:
                    {
                        TotalTimeForRestLifeHours = 4;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 6:
                    {
                        TotalTimeForRestLifeHours = 6;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 8:
                    {
                        TotalTimeForRestLifeHours = 8;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 10:
                    {
                        TotalTimeForRestLifeHours = 10;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }

                case 12:
                    {
                        TotalTimeForRestLifeHours = 12;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 24:
                    {
                        TotalTimeForRestLifeHours = 24;
                        TotalTimeForRestLifeMin = 0;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 6005:
                    {
                        TotalTimeForRestLifeHours = 0;
                        TotalTimeForRestLifeMin = 5;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 6010:
                    {
                        TotalTimeForRestLifeHours = 0;
                        TotalTimeForRestLifeMin = 10;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 6015:
                    {
                        TotalTimeForRestLifeHours = 0;
                        TotalTimeForRestLifeMin = 15;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 6020:
                    {
                        TotalTimeForRestLifeHours = 0;
                        TotalTimeForRestLifeMin = 20;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 6025:
                    {
                        TotalTimeForRestLifeHours = 0;
                        TotalTimeForRestLifeMin = 25;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
                case 6030:
                    {
                        TotalTimeForRestLifeHours = 0;
                        TotalTimeForRestLifeMin = 30;
                        TotalTimeForRestLifeSec = 0;

                        TotalTimeForRestLife = ((TotalTimeForRestLifeHours) * 60 * 60) + (TotalTimeForRestLifeMin * 60) + (TotalTimeForRestLifeSec);

                        break;
                    }
               

                default:
                    break;
            }


        }


    }

    /// <summary>
    /// Catches up for time spent away by comparing the seconds elapsed since the DateOfExit3 stamp
    /// with the full period. If the elapsed time exceeds the period, it ends the period and returns
    /// false. Otherwise it subtracts the elapsed time from the running timer through TimeCount and
    /// returns true.
    /// </summary>
    bool CheckPassedTime()
    {




        // A missing stamp, or one equal to the text of a default DateTime, is replaced with the
        // current time so that Parse below gets a valid value and the elapsed time starts near
        // zero.
        if (InitScriptName.InitScript.DateOfExit3 != string.Empty && InitScriptName.InitScript.DateOfExit3 != new DateTime().ToString())
        {

        }
        else
        {
            InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
        }
        DateTime oldDate = DateTime.Parse(InitScriptName.InitScript.DateOfExit3);
        // Compares against the whole period, not the remaining RestLifeTimer3, so with a 3600
        // second total, 4000 seconds away ends the period here. With a total of zero, any positive
        // elapsed time ends it.
        if ((System.DateTime.Now).Subtract(oldDate).TotalSeconds> TotalTimeForRestLife)
        {


            // Ends the period: clears the in-memory and stored duration and the unlimited flags,
            // then stamps a fresh exit time.
            UnlimitedLifeTime = 0;
            TotalTimeForRestLife = 0;

            PlayerPrefs.SetFloat("TotalTimeForRestLife", TotalTimeForRestLife);

            InitScriptName.InitScript.Instance.Restore5Lifes();
            InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
            InitScriptName.InitScript.Instance.LifesUnlimited = 0;
            PlayerPrefs.SetInt("LifesUnlimited", 0);
            PlayerPrefs.SetInt("UnlimitedLifeTime", 0);
            PlayerPrefs.SetInt("UnlimitedLifeTime_Not", 0);
            // Outside the menu and game scenes the normal lives object is shown again; the game
            // scene only hides the unlimited one. The Canvas and these named children must exist,
            // since the Find results are used without a check.
            if (SceneManager.GetActiveScene().name != "menu") 
            { 
                if (SceneManager.GetActiveScene().name != "game")
                {
                    GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(false);
                    GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(true);
                }
            }

            if (SceneManager.GetActiveScene().name == "game")
            {
                GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(false);
            }

            InitScriptName.InitScript.RestLifeTimer3 = 0;

            // Writes PlayerPrefs to disk so the cleared state survives an immediate quit.
            PlayerPrefs.Save();

            return false;
        }
        else
        {
            print(DateTime.Now.Subtract(oldDate).TotalSeconds);
            // The whole absence is passed as one large tick, so the running timer drops by all of
            // it at once.
            TimeCount((float)DateTime.Now.Subtract(oldDate).TotalSeconds);
            return true;
        }
    }

    /// <summary>
    /// Subtracts tick seconds from the shared RestLifeTimer3, first refilling it from
    /// TotalTimeForRestLife when it is zero or below. Example: with a total of 3600, a timer at 0
    /// and a tick of 600, the timer becomes 3000. Once one second or less remains while unlimited
    /// lives are on, it does the same clearing as CheckPassedTime, with Restore5Lifes called last.
    /// </summary>
    void TimeCount(float tick)
    {
        if (InitScriptName.InitScript.RestLifeTimer3 <= 0)

        {
            ResetTimer();
        }
        InitScriptName.InitScript.RestLifeTimer3 -= tick;
        if (InitScriptName.InitScript.RestLifeTimer3 <= 1 && InitScriptName.InitScript.Instance.LifesUnlimited==1)
        {










            InitScriptName.InitScript.Instance.LifesUnlimited = 0;

            PlayerPrefs.SetInt("LifesUnlimited", 0);

            PlayerPrefs.SetInt("UnlimitedLifeTime", 0);

            PlayerPrefs.SetInt("UnlimitedLifeTime_Not", 0);

            TotalTimeForRestLife = 0;

            PlayerPrefs.SetFloat("TotalTimeForRestLife", TotalTimeForRestLife);

            PlayerPrefs.Save();
            // Same scene-dependent swap of the lives objects as in CheckPassedTime, with the same
            // need for the Canvas children to exist.
            if (SceneManager.GetActiveScene().name != "menu")
            {
                if (SceneManager.GetActiveScene().name != "game")
                {
                    GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(false);
                    GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(true);
                }
            }

            if (SceneManager.GetActiveScene().name == "game")
            {
                GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(false);
            }



            InitScriptName.InitScript.RestLifeTimer3 = 0;

            InitScriptName.InitScript.Instance.Restore5Lifes();

        }



    }





    /// <summary>
    /// Starts a fresh countdown of the full period. If TotalTimeForRestLife is zero, the timer
    /// stays at zero, and the next subtraction in TimeCount makes it negative, which ends the
    /// period.
    /// </summary>
    void ResetTimer()
    {
        InitScriptName.InitScript.RestLifeTimer3 = TotalTimeForRestLife;




    }


    /// <summary>
    /// Each frame it stamps the exit time while the unlimited timer is shown, runs the one-time
    /// catch-up when needed, counts down by frame time and then updates the display chosen by the
    /// object's name.
    /// </summary>
    void Update()
    {


        if(this.gameObject.name== "LifesTimerUnlimited"&&this.gameObject.activeSelf)
        {
            // Stamping every frame keeps DateOfExit3 at the last moment the timer was visible, so
            // a later catch-up measures only the time since then.
            InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();

        }
        if (!startTimer)
        {
            if ((System.DateTime.Now.Subtract(System.DateTime.Now)).Days == 0)
            {
                InitScriptName.InitScript.DateOfRestLife3 = System.DateTime.Now;

                // The catch-up runs only while unlimited lives are on. If CheckPassedTime ends the
                // period, it returns false and startTimer stays false, but with the flag now zero
                // the catch-up is not retried.
                if (InitScriptName.InitScript.Instance.LifesUnlimited == 1)

                {
                    LifeTime();

                    if (CheckPassedTime())
                    {
                        startTimer = true;
                    }

                }

            }
        }
        if (startTimer)
        {
            // Time.deltaTime is the seconds since the last frame, so the timer falls in real time
            // while the app runs.
            TimeCount(Time.deltaTime);
        }

        if (this.gameObject.name == "LifesTimer")
        {
            if (this.gameObject.activeSelf)
            {
                if (InitScriptName.InitScript.Instance.LifesUnlimited == 1)

                {

                    // Splits the remaining seconds into three parts: minutes holds whole hours,
                    // seconds holds whole minutes and milliseconds holds the leftover seconds. For
                    // 5025 this gives 1, then (5025-3600)/60 = 23, then 5025-3600-1380 = 45, shown
                    // as 01:23:45.
                    int minutes = Mathf.FloorToInt(InitScriptName.InitScript.RestLifeTimer3 / 3600);
                    int seconds = Mathf.FloorToInt((InitScriptName.InitScript.RestLifeTimer3 - (minutes*3600)) / 60);
                    int milliseconds = Mathf.FloorToInt(InitScriptName.InitScript.RestLifeTimer3 - (minutes * 3600) - (seconds * 60));

                    text.enabled = true;
                    text.text = string.Empty + string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, milliseconds);
                }
                else
                {
                           // Without unlimited lives this timer shows the word Full.
                           text.text = "Full";
                    Debug.Log("FULLL LİFESSS");
                }
              



            }
            else { 
            }

        }

        else if (this.gameObject.name == "LifesTimerUnlimited")
        {
            if (this.gameObject.activeSelf)
            {
                InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
                if (InitScriptName.InitScript.Instance.LifesUnlimited == 1)

                {
                    // Same three-part split as in the LifesTimer branch.
                    int minutes = Mathf.FloorToInt(InitScriptName.InitScript.RestLifeTimer3 / 3600);
                    int seconds = Mathf.FloorToInt((InitScriptName.InitScript.RestLifeTimer3 - (minutes * 3600)) / 60);
                    int milliseconds = Mathf.FloorToInt(InitScriptName.InitScript.RestLifeTimer3 - (minutes * 3600) - (seconds * 60));

                    text.enabled = true;
                    text.text = string.Empty + string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, milliseconds);
                }
                else
                {
                    text.text = string.Empty;

                   

              



                    // In the game scene the lives objects sit inside the result menus. Only the
                    // first active menu, checked in the order MenuComplete, MenuGameOver,
                    // MenuPreGameOver, gets its normal lives object shown and its unlimited one
                    // hidden.
                    if (SceneManager.GetActiveScene().name == "game")
                    {
                        if (GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.activeSelf)
                        {
                            GameObject.Find("Canvas").transform.Find("MenuComplete").transform.Find("Lifes").gameObject.SetActive(true);
                            GameObject.Find("Canvas").transform.Find("MenuComplete").transform.Find("LifesUnlimited").gameObject.SetActive(false);
                        }

                        else if (GameObject.Find("Canvas").transform.Find("MenuGameOver").gameObject.activeSelf)
                        {
                            GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("Lifes").gameObject.SetActive(true);
                            GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(false);
                        }
                        else if (GameObject.Find("Canvas").transform.Find("MenuPreGameOver").gameObject.activeSelf)
                        {
                            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Lifes").gameObject.SetActive(true);
                            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(false);
                        }
                    }
                }

            }
            else
            {
                text.text = "Limitless";
            }

        }
    }
        /// <summary>
        /// Pausing stamps the exit time; resuming clears startTimer so the next Update catches up
        /// for the time spent paused.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
             InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();

        }

        else
        {
            startTimer = false;
        }
    }




    /// <summary>
    /// Re-enabling repeats the catch-up: LifeTime reloads the duration now, and the next Update
    /// runs CheckPassedTime.
    /// </summary>
    void OnEnable()
    {
        startTimer = false;


        LifeTime();


    }




    /// <summary>
    /// Stamps the exit time on quit so the next launch can measure the time spent away.
    /// </summary>
    void OnApplicationQuit()
    {
       
            InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();

        print(InitScriptName.InitScript.DateOfExit3);
    }






   
}
