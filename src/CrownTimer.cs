/*
 * Counts down a three-day crown window held in InitScript.RestLifeTimerCrown and shows it as
 * hh:mm:ss. After each enable or resume, the first Update subtracts the real time since the stored
 * exit stamp in one step, then keeps subtracting frame time. Disabling or pausing writes a new
 * stamp. Expiry, or a longer absence, calls ResetTimer, whose SessionCrown value of 2 keeps later
 * enables from starting the count and stops the label from being redrawn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using InitScriptName;

public class CrownTimer : MonoBehaviour
{

    Text text;

    private float TotalTimeForRestLife = 259200;

    private static float TimeLeft;

    private bool startTimer;

    System.DateTime templateTime;
    int level;
    void Start()
    {

        text = GetComponent<Text>();
    }

    bool CheckPassedTime()
    {
		print (InitScript.DateOfExitCrown);
        // A missing stamp, or one equal to the default DateTime's text, is replaced by now, so the
        // catch-up counts no time away.
        if (InitScript.DateOfExitCrown == string.Empty || 
			InitScript.DateOfExitCrown == new System.DateTime().ToString ())
        {
            InitScript.DateOfExitCrown = System.DateTime.Now.ToString();
        }

        System.DateTime DateOfExit = System.DateTime.Parse(InitScript.DateOfExitCrown);
        // After more than three days away the crown run has ended: live counting does not start,
        // and the count and session are reset as at expiry.
        if (System.DateTime.Now.Subtract(DateOfExit).TotalSeconds > TotalTimeForRestLife)
        {
            ResetTimer();
            InitScript.RestLifeTimerCrown = 0;

            return false;
        }

        TimeCount((float)System.DateTime.Now.Subtract(DateOfExit).TotalSeconds);
        return true;
    }

    void TimeCount(float tick)
    {
        // A countdown already at or below zero is refilled before this tick is subtracted.
        if (InitScript.RestLifeTimerCrown <= 0)
        {
            ResetTimer();
        }

        InitScript.RestLifeTimerCrown -= tick;
        // Anything at 1 s or less counts as expiry. Here the button is hidden only when the map
        // scene is active.
        if (InitScript.RestLifeTimerCrown <= 1)
        {
			if (SceneManager.GetActiveScene().name == "map")
			{
				GameObject.Find("Canvas").transform.Find("CrownGameButton").gameObject.SetActive(false);	
			}

			ResetTimer();
        }
    }

    public void ResetTimer()
    {
        PlayerPrefs.SetInt("SessionCrown", 2);
        PlayerPrefs.SetInt("crownNumber", 0);
        InitScript.RestLifeTimerCrown = TotalTimeForRestLife;
    }

    void Update()
    {

        if (startTimer == false)
        {
            if (System.DateTime.Now.Subtract(System.DateTime.Now).Days == 0)
            {
                InitScript.DateOfRestLife4 = System.DateTime.Now;
                if (PlayerPrefs.GetInt("SessionCrown") != 2)
                {
                    // Once true, startTimer stays set and every later frame subtracts
                    // Time.deltaTime.
                    if (CheckPassedTime())
                    {
						startTimer = true;
                    }
                }
            }
        }
        if (startTimer == true)
        {
            TimeCount(Time.deltaTime);
        }

        if (gameObject.activeSelf == true)
        {
            if (PlayerPrefs.GetInt("SessionCrown") != 2)
            {
                // For 70000 s left, minutes is 1166, hours 19, seconds 40 and minutesx 26, shown
                // as 19:26:40.
                int minutes = Mathf.FloorToInt(InitScript.RestLifeTimerCrown / 60F);

                int hours = Mathf.FloorToInt(minutes / 60F);
                int seconds = Mathf.FloorToInt(InitScript.RestLifeTimerCrown - (minutes * 60));
                int minutesx = Mathf.FloorToInt(minutes - (hours * 60));

                text.enabled = true;
                text.text = "" + string.Format("{0:00}:{1:00}:{2:00}", hours, minutesx, seconds);
            }
            if (text.text == "00:00:00")
            {
				if (SceneManager.GetActiveScene().name != "mapReward" && SceneManager.GetActiveScene().name != "game")
				{
					if (GameObject.Find("Canvas").transform.Find("CrownGameButton").gameObject.activeSelf == true)
					{
						GameObject.Find("Canvas").transform.Find("CrownGameButton").gameObject.SetActive(false);	
					}
				}
            }
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
            InitScript.DateOfExitCrown = System.DateTime.Now.ToString();
        }
        else
        {
            // Clearing startTimer makes the next Update measure the pause through CheckPassedTime.
            startTimer = false;
        }
    }

    void OnEnable()
    {
        startTimer = false;
    }
    void OnDisable()
    {
        InitScript.DateOfExitCrown = System.DateTime.Now.ToString();
    }
}
