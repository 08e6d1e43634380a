/*
 * Sets up the AMR ad SDK once and keeps its object alive across scenes, then turns SDK callbacks
 * into game rewards and analytics. Start fills the shared config, starts the SDK, preloads one
 * interstitial and one rewarded video, and registers the callbacks; GdprCondition later reuses
 * that config to restart the SDK with consent flags. Interstitials are shown from CheckAdsEvents
 * when an adEvents entry matches the game event and level count. For rewarded videos,
 * OnVideoComplete or OnVideoFail records the outcome in rewardedStatus, and OnVideoDismiss reads
 * it with the RewardedVideoAwards preference to pick the reward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AMR;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.Analytics;
using UnityEngine.SocialPlatforms;

using Facebook.Unity;

public class AdmostStart : MonoBehaviour
{
    /// <summary>
    /// Outcome of the current rewarded video: None at start, Complete or Fail from the SDK
    /// callbacks, and Dismiss once OnVideoDismiss has handled either.
    /// </summary>
    private enum RewardedState
    {
        None,
        Complete,
        Dismiss,
        Fail
    }
    /// <summary>
    /// Filled from the lastOpenedLevel preference by GotoMap just before it picks the map scene.
    /// </summary>
    public int lastOpenedLevel;
    private RewardedState rewardedStatus;
    /// <summary>
    /// Kept as a field so GdprCondition can add consent flags and restart the SDK with the same
    /// ids.
    /// </summary>
    private AMRSdkConfig config = new AMRSdkConfig();

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject); // No destroy Загружаемые объекты.

        rewardedStatus = RewardedState.None;
        Debug.LogError("RewardedStatus: " + rewardedStatus);

        config.ApplicationIdAndroid = "<Your Android Application Id>";
        config.ApplicationIdIOS = "<Your IOS Application Id>";

        config.BannerIdAndroid = "<Your Android Banner Zone Id>";
        config.BannerIdIOS = "<Your IOS Banner Zone Id>";



        config.InterstitialIdAndroid = "<Your Android Interstitial Zone Id>";
        config.InterstitialIdIOS = "<Your IOS Interstitial Zone Id>";

        config.RewardedVideoIdAndroid = "<Your Android Rewarded Video Zone Id>";
        config.RewardedVideoIdIOS = "<Your IOS Rewarded Video Zone Id>";
        // Every id must be assigned before this call, since the SDK starts with the config as it
        // stands here.
        AMRSDK.startWithConfig(config);

        // The ad SDK's test suite opens only in a development build.
        if (Debug.isDebugBuild)
        {
            AMRSDK.startTestSuite(new String[] { config.InterstitialIdAndroid, config.RewardedVideoIdAndroid });
        }
        // Preloads one ad of each kind; isInterstitialReady in CheckAdsEvents only turns true
        // after such a load finishes.
        AMRSDK.loadInterstitial();
        AMRSDK.loadRewardedVideo();

        //Reward
        AMRSDK.setOnRewardedVideoReady(OnVideoReady);
        AMRSDK.setOnRewardedVideoShow(OnVideoShow);
        AMRSDK.setOnRewardedVideoDismiss(OnVideoDismiss);
        AMRSDK.setOnRewardedVideoComplete(OnVideoComplete);
        AMRSDK.setOnRewardedVideoFail(OnVideoFail);

        //Intersitial
        AMRSDK.setOnInterstitialReady(OnInterstitialReady);
        AMRSDK.setOnInterstitialShow(OnInterstitialShow);
        AMRSDK.setOnInterstitialFail(OnInterstitialFail);
        AMRSDK.setOnInterstitialDismiss(OnInterstitialDismiss);
    }

    /// <summary>
    /// The interstitials the game shows: on which game event, every how many levels.
    /// </summary>
    public List<AdEvents> adEvents = new List<AdEvents>();

    /// <summary>
    /// Shows the interstitials scheduled for this game event on this level, unless ads were removed.
    /// </summary>
    public void CheckAdsEvents(GameState state)
    {
        // A stored 5 under remove_ads turns interstitials off; any other value, including a
        // missing key, which reads as 0, lets them run.
        if (PlayerPrefs.GetInt("remove_ads") == 5)
        {
            return;
        }
        foreach (AdEvents adEvent in adEvents)
        {
            // Example: with everyLevel 3, OpenLevel 6 gives 6 % 3 == 0 and shows the ad, while 7
            // does not. The everyLevel > 0 test keeps the modulo from dividing by zero, and
            // entries of other ad types are ignored.
            if (adEvent.gameEvent == state && adEvent.adType == AdType.Interstitial && adEvent.everyLevel > 0
                && PlayerPrefs.GetInt("OpenLevel") % adEvent.everyLevel == 0 && AMRSDK.isInterstitialReady())
            {
                AMRSDK.showInterstitial();
                // The next interstitial is requested at once, so a later matching event can find
                // one ready.
                AMRSDK.loadInterstitial();
            }
        }
    }

    /// <summary>
    /// Marks the user as subject to GDPR with consent given and starts the SDK again with the
    /// config from Start, ids included.
    /// </summary>
    public void GdprCondition()
    {
        Debug.Log("GDPR ADMOST OLAYI BURAYA");
        config.SubjectToGDPR = "1";
        config.UserConsent = "1";
        AMRSDK.startWithConfig(config);
    }

    /// <summary>
    /// ///////////////INTERSTITIAL CALLBACKS////////////////////
    /// </summary>
    /// <param name="networkName"></param>
    /// <param name="ecpm"></param>
    public void OnInterstitialReady(string networkName, double ecpm)
    {
        Debug.Log("<AMRSDK> OnInterstitialReady: " + networkName);
    }

    public void OnInterstitialShow()
    {

        Debug.Log("<AMRSDK> OnInterstitialShow");
        PlayerPrefs.SetInt("adShowFunc", 0);
        // The show is tracked in AppsFlyer with zero revenue, then in Facebook and Unity
        // Analytics, tagged with the level from the lastOpenedLevel preference.
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_currency", "0");
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_quantity", "0");

        AppsFlyer.trackRichEvent("ads show", eventValues);
        LogADSEvent("AdsShow", 1, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
        Analytics.CustomEvent("ads", new Dictionary<string, object>
        {
            { "ads", 1 },
            {"ads_even" , 1}
        });


    }

    public void OnInterstitialFail(string error)
    {
        Debug.Log("<AMRSDK> OnInterstitialFail: " + error);

    }

    public void OnInterstitialDismiss()
    {
        Debug.Log("<AMRSDK> OnInterstitialDismiss");
    }

    ///////////////REWARD CALLBACKS////////////////////

    public void OnVideoReady(string networkName, double ecpm)
    {
        Debug.Log("<AMRSDK> OnVideoReady: " + networkName + "with ecpm: " + ecpm);
    }

    public void OnVideoShow()
    {
        Debug.Log("<AMRSDK> OnVideoShow");
        // Rewarded shows are tracked in AppsFlyer only, with zero revenue values.
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_currency", "0");
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_quantity", "0");
        AppsFlyer.trackRichEvent("rewarded show", eventValues);
    }

    public void OnVideoDismiss()
    {
        Debug.Log("<AMRSDK> - OnVideoDismiss");
        // A new rewarded video is requested on every dismiss, whether or not a reward follows.
        AMRSDK.loadRewardedVideo();

        // Only Complete grants a reward; a dismiss with status None or Dismiss skips both branches
        // and leaves RewardedVideoAwards and the status as they are.
        if (rewardedStatus == RewardedState.Complete)
        {
            // RewardedVideoAwards picks the reward: 1 adds a gem and returns to the map, 2 and 5
            // play the reward animation, 3 triggers the boost, 4 spins the lucky wheel, 6 grants a
            // life; any other value grants nothing but is still logged.
            switch (PlayerPrefs.GetInt("RewardedVideoAwards"))
            {
                case 1:
                    // Case 1 writes the gem straight into the Gems preference, then leaves the
                    // level through GotoMap.
                    PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 1);
                    InOutManager.instance.startAnimationReward(1, 0, 0, 0);
                    LogSOURCEEvent("Reward_Stars", "RewardedVideoAppQuit", 1, 1);

                    StartCoroutine(GotoMap());
                    break;

                case 2:
                    InOutManager.instance.startAnimationReward(1, 0, 0, 0);
                    LogSOURCEEvent("Reward_Stars", "RewardedVideoShop", 1, 1);

                    break;

                case 3:
                    // The boost sits on the first child of the object named -Meshes, so this case
                    // needs that object in the scene.
                    GameObject meshes = GameObject.Find("-Meshes");
                    meshes.transform.GetChild(0).GetComponent<RewardedBoost>().randomInterval();

                    // A RewadLevels value of 5 returns play to Playing; otherwise, unless the game
                    // status is None, it moves to GameTutorial.
                    if (PlayerPrefs.GetInt("RewadLevels") == 5)
                    {
                        GamePlay.Instance.GameStatus = GameState.Playing;
                    }
                    else if (GamePlay.Instance.GameStatus != GameState.None)
                    {
                        GamePlay.Instance.GameStatus = GameState.GameTutorial;
                    }


                    LogSOURCEEvent("Booster_Bomb", "RewardedVideoGameplay", 0, 0);

                    break;

                case 4:
                    //girerse wheel' i acti
                    GameObject.Find("Canvas").transform.Find("LuckyWheelPopUp").GetComponent<DailyRewardsInterface>().TurnWheel(false);
                    // Each rewarded wheel turn adds one to countDaily.
                    PlayerPrefs.SetInt("countDaily", PlayerPrefs.GetInt("countDaily") + 1);

                    break;
                case 5:
                    InOutManager.instance.startAnimationReward(1, 0, 0, 0);
                    LogSOURCEEvent("Reward_Stars", "RewardedVideoPlayOn", 1, 1);

                    break;
                case 6:
                    GameObject.Find("Canvas").transform.Find("HeartIcon1").gameObject.SetActive(true);
                    // Invoke looks addLifeToLive up by name one second later, so renaming that
                    // method breaks this call.
                    Invoke("addLifeToLive", 1f);
                    GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.SetActive(false);

                    LogSOURCEEvent("Reward_Heart", "RewardedVideoLiveShop", 1, 1);
                    break;

                default:

                    break;
            }

            // Logged for each completed reward, whatever case ran.
            AnalyticsEvent();


            // Clearing the award choice and moving to Dismiss makes a repeated dismiss callback
            // grant nothing more.
            PlayerPrefs.SetInt("RewardedVideoAwards", 0);
            rewardedStatus = RewardedState.Dismiss;

        }
        else if (rewardedStatus == RewardedState.Fail)
        {

            // After a failure only case 3 acts, hiding the Dynamite object under PreTutorial if it
            // is showing.
            switch (PlayerPrefs.GetInt("RewardedVideoAwards"))
            {
                case 1:

                    break;

                case 2:

                    break;

                case 3:
                    if (GameObject.Find("Canvas").transform.Find("PreTutorial").transform.Find("Dynamite").gameObject.activeSelf)
                    {
                        GameObject.Find("Canvas").transform.Find("PreTutorial").transform.Find("Dynamite").gameObject.SetActive(false);

                    }

                    break;

                case 4:

                    break;


                case 5:

                    break;
                case 6:

                    break;


                default:

                    break;
            }

            // The same RewardedComplete events are sent after a failed video as after a completed
            // one.
            AnalyticsEvent();


            PlayerPrefs.SetInt("RewardedVideoAwards", 0);
            rewardedStatus = RewardedState.Dismiss;
        }
    }


    public void OnVideoComplete()
    {
        // Only records the outcome; the reward waits for OnVideoDismiss.
        rewardedStatus = RewardedState.Complete;
        Debug.Log("<AMRSDK> - OnVideoComplete");
    }
    public void OnVideoFail(string errorMessage)
    {
        // Recorded so that OnVideoDismiss takes the failure branch.
        rewardedStatus = RewardedState.Fail;
        Debug.Log("<AMRSDK> OnVideoFail called and reason is : " + errorMessage);
    }

    private void OnApplicationPause(bool paused)
    {
        // Lifecycle calls reach the SDK only once it reports initialized; pausing sends onPause
        // then onStop, resuming sends onStart then onResume.
        if (!AMRSDK.initialized()) return;
        if (paused)
        {
            AMRSDK.onPause();
            AMRSDK.onStop();
        }
        else
        {
            AMRSDK.onStart();
            AMRSDK.onResume();
        }
    }

    void OnApplicationQuit()
    {
        AMRSDK.onDestroy();
    }

    private void AnalyticsEvent()
    {


        LogADSEvent("RewardedComplete", 1, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
        Analytics.CustomEvent("ads", new Dictionary<string, object>
        {
            { "ads", 1 },
            {"ads_even" , 1}
        });
    }

    private IEnumerator GotoMap()
    {
        yield return new WaitForSeconds(1.0f);
        lastOpenedLevel = PlayerPrefs.GetInt("lastOpenedLevel");

        GameObject.Find("Canvas").transform.Find("Loading").gameObject.SetActive(true);

        // The short second wait gives the Loading panel at least a frame to appear before the
        // scene load starts.
        yield return new WaitForSeconds(0.001f);

        PlayerPrefs.SetInt("openMenuPlay", 1);
        // Levels 0 to 999 load map and 1000 to 1999 load map2, so 1250 loads map2; any other value
        // loads no scene and leaves the Loading panel on.
        if (lastOpenedLevel >= 0 && lastOpenedLevel < 1000)
        {
            SceneManager.LoadSceneAsync("map");
        }
        else if (lastOpenedLevel >= 1000 && lastOpenedLevel < 2000)
        {
            SceneManager.LoadSceneAsync("map2");
        }
    }


    /// <summary>
    /// Adds one gem through the InitScript instance, unlike case 1, which writes the Gems
    /// preference directly.
    /// </summary>
    public void giveRewardStar()
    {
        InitScriptName.InitScript.Instance.AddGems(1);

    }


    /// <summary>
    /// Sends a SOURCE event to Facebook; valToSum, cast to float, is the value to sum and the other
    /// arguments become parameters.
    /// </summary>
    public void LogSOURCEEvent(string action, string label, int value, double valToSum)
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["Action"] = action;
        eventValues["Label"] = label;
        eventValues["Value"] = value;
        FB.LogAppEvent("SOURCE", (float)valToSum, eventValues);
    }

    /// <summary>
    /// Like LogSOURCEEvent but under ADS, with the level index as an extra parameter.
    /// </summary>
    public void LogADSEvent(string label, int value, int level_Index, double valToSum)
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["Label"] = label;
        eventValues["Value"] = value;
        eventValues["Level_Index"] = level_Index;
        FB.LogAppEvent("ADS", (float)valToSum, eventValues);
    }

    public void addLifeToLive()
    {
        InitScriptName.InitScript.Instance.AddLife(1);
    }


}
