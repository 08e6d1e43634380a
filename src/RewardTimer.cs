using System;
using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RewardTimer : MonoBehaviour
{

    Text text;   // zmienna tekstowa odpowiedzialna za wyświetlanie czasu odnawiania życia

    static float TimeLeft; // czas do zresetowania licznika w obiekcie countdownTimer

    /// <summary>
    /// 129600 seconds is 36 hours (36 × 3600), the length of one round.
    /// </summary>
    private float TotalTimeForRestLife = 129600f; // czas podstawowy 43800 dla godzin

    private bool startTimer = false; //zmienna wewnętrzna odpowiadającza uruchomienie istnienia obiektu countdownTimer
    private DateTime templateTime; // zmienna pomocnicza odpowiedzialna za zapis daty
    private int level;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();

    }

    /// <summary>
    /// Subtracts the time spent away from the stored countdown. If no exit time was saved, or the
    /// saved one is the default DateTime string, the current time is stored, so the elapsed time is
    /// zero. After more than 36 hours away, the timer is zeroed and the method returns false.
    /// DateTime.Parse reads the string with the current culture, which matches how
    /// DateTime.ToString wrote it.
    /// </summary>
    bool CheckPassedTime()  // funkcja sprawdzająca różnicę czasu 
    {
        print(InitScriptName.InitScript.DateOfExit4);
        if (InitScriptName.InitScript.DateOfExit4 == string.Empty || InitScriptName.InitScript.DateOfExit4 == new DateTime().ToString())
        {
            InitScriptName.InitScript.DateOfExit4 = DateTime.Now.ToString();
        }
        DateTime lastDate = DateTime.Parse(InitScriptName.InitScript.DateOfExit4);
        if ((DateTime.Now.Subtract(lastDate)).TotalSeconds > TotalTimeForRestLife)
        {
            InitScriptName.InitScript.RestLifeTimer4 = 0;
            return false;
        }
        else
        {
            TimeCount((float)(DateTime.Now.Subtract(lastDate)).TotalSeconds);

            return true;

        }
    }
    /// <summary>
    /// A timer at zero or below is first refilled to the full 36 hours, so a zeroed timer starts a
    /// new round's countdown before the tick is subtracted.
    /// </summary>
    void TimeCount(float tick)  // wzór tak naprawdę
    {
        if (InitScriptName.InitScript.RestLifeTimer4 <= 0)
        {
            ResetTimer();
        }
        InitScriptName.InitScript.RestLifeTimer4 -= tick;
        // When one second or less remains in an odd round, the round ends. Its number moves to the
        // next even value, the RewardGame panel is closed if it is open, its level progress is
        // cleared, and the timer is refilled.
        if (InitScriptName.InitScript.RestLifeTimer4 <= 1 && PlayerPrefs.GetInt("RG_number") %2 != 0)  //tutaj określasz co ma się zdarzyć tutaj wpisz co ma sie wykonac po odnowieniu czasu 
        {
            checkRG_number();
            // Find returns null if Canvas or RewardGame is not in the scene, and the access then
            // throws.
            if(GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.activeSelf){
                PlayerPrefs.SetInt("rewardNot",0);
                GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.SetActive(false);

                resetLevels();

            }

            ResetTimer();
        }
    }


    public void ResetTimer()
    {
        InitScriptName.InitScript.RestLifeTimer4 = TotalTimeForRestLife;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs again after every enable or resume, because both set startTimer to false.
        if (startTimer == false)
        {    //na samym poczatku sprawdzamy czy nie minela doba
            if (DateTime.Now.Subtract(DateTime.Now).Days == 0)  // tutaj sprawdzamy czy dzien dzisiejszy jest rowny dniu w data ktory zapisalismy w pamieci (in init..)
            {
                InitScriptName.InitScript.DateOfRestLife4 = DateTime.Now;
                // Only odd rounds count down. The countdown per frame starts only when
                // CheckPassedTime returns true, meaning the time away was within 36 hours.
                if(PlayerPrefs.GetInt("RG_number") %2 != 0 && CheckPassedTime())
                {
                    
                    startTimer = true;
                }
            }

        }

        if (startTimer) // jezeli poszedl cal dzien a my nie odbijemy zycia to startTimer jest false i ten if nie jest wykonywany tak wiec licznik zostaje na tym samy wyniku potem startTimer zostanie true
        {
            TimeCount(Time.deltaTime);

        }

        if (gameObject.activeSelf)
        {
            if(PlayerPrefs.GetInt("RG_number") %2 != 0){
                    // tutaj wyświetlanie czasu a wszystko poniżej jest osobna sprawa bo musimy je rozpisać do wyników godzina minuty itd i stąd jest dodawanie 60 i to wszystko
                int tempTimerMin = Mathf.FloorToInt(InitScriptName.InitScript.RestLifeTimer4 / 60);
                int tempTimerHours = Mathf.FloorToInt(tempTimerMin / 60f);
                int tempTimerSec = Mathf.FloorToInt(InitScriptName.InitScript.RestLifeTimer4 - tempTimerMin * 60);
                int tempMinutes = Mathf.FloorToInt(tempTimerMin - (tempTimerHours * 60));
                text.enabled = true;
                text.text = "" + (string.Format("{0:00}:{1:00}:{2:00}", tempTimerHours, tempMinutes, tempTimerSec));
            }
            if (text.text == "00:00:00")
            {  
                if(SceneManager.GetActiveScene().name != "mapReward" && SceneManager.GetActiveScene().name != "game" ){
                    if(GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.activeSelf){
                        PlayerPrefs.SetInt("rewardNot",0);
                        GameObject.Find("Canvas").transform.Find("RewardGame").gameObject.SetActive(false);
                        resetLevels();
                    }
                
                }

                checkRG_number();
            }
        }
    }
    
    /// <summary>
    /// Clears stars for keys built as "R_Level.00" + i, so for example i = 1 gives "R_Level.001"
    /// and i = 10 gives "R_Level.0010". It also resets the last opened rewarded level.
    /// </summary>
    public static void resetLevels(){
        for(int i = 1;i<=10;i++){
                        PlayerPrefs.SetInt("R_Level.00"+i+".StarsCount",0);
        }
        PlayerPrefs.SetInt("lastOpenedLevel_rewarded",0);
    }


    /// <summary>
    /// Moves an odd round to the following even number, marking it as ended. Even values are left
    /// unchanged.
    /// </summary>
    private void checkRG_number(){
        switch (PlayerPrefs.GetInt("RG_number"))  // zagniezdzony switch do sprawdzenia danego levela
            {
                case 1:
                    PlayerPrefs.SetInt("RG_number", 2);
                    break;
                case 3:
                    PlayerPrefs.SetInt("RG_number", 4);
                    break;
                case 5:
                    PlayerPrefs.SetInt("RG_number", 6);
                    break;
                case 7:
                    PlayerPrefs.SetInt("RG_number", 8);
                    break;
                case 9:
                    PlayerPrefs.SetInt("RG_number", 10);
                    break;
                case 11:
                    PlayerPrefs.SetInt("RG_number", 12);
                    break;
                case 13:
                    PlayerPrefs.SetInt("RG_number", 14);
                    break;
                case 15:
                    PlayerPrefs.SetInt("RG_number", 16);
                    break;
                case 17:
                    PlayerPrefs.SetInt("RG_number", 18);
                    break;
                case 19:
                    PlayerPrefs.SetInt("RG_number", 20);
                    break;
                case 21:
                    PlayerPrefs.SetInt("RG_number", 22);
                    break;
                case 23:
                    PlayerPrefs.SetInt("RG_number", 24);
                    break;
                case 25:
                    PlayerPrefs.SetInt("RG_number", 26);
                    break;
                case 27:
                    PlayerPrefs.SetInt("RG_number", 28);
                    break;
                case 29:
                    PlayerPrefs.SetInt("RG_number", 30);
                    break;
                case 31:
                    PlayerPrefs.SetInt("RG_number", 32);
                    break;
            }


    }
    /// <summary>
    /// Pausing saves the exit time so that resuming can deduct the time away. Resuming clears
    /// startTimer so Update checks again.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus) //zadzialal events
        {
            InitScriptName.InitScript.DateOfExit4 = DateTime.Now.ToString();
        }
        else
        {
            startTimer = false;
        }

    }

    private void OnEnable()
    {
        startTimer = false;

    }
    /// <summary>
    /// Saves the time of leaving so the next CheckPassedTime can subtract the time spent away.
    /// </summary>
    private void OnDisable()
    {
        InitScriptName.InitScript.DateOfExit4 = DateTime.Now.ToString();
    }
}
