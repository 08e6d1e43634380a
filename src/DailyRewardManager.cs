/*
 * Runs the daily reward board. OnEnable fills a pool of fifteen rewards and deals one to each card
 * without repeats. A card's first click calls chooseReward, which stamps the claim time, hides
 * each card's children 0 and 4, and starts showRewards to uncover the other cards in random order
 * before showing the claim button. claimReward then starts claim, which after an animation grants
 * the reward as gems, a saved booster count or unlimited lives, and logs it to the Facebook SDK.
 * isDailyRewardAvailable compares the saved stamp with today's date.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class DailyRewardManager : MonoBehaviour
{
    /// <summary>
    /// The first manager to enable becomes the instance the cards use. A later one still builds its
    /// own pool but does not replace it.
    /// </summary>
    public static DailyRewardManager instance;
    public GameObject[] buttons;
    /// <summary>
    /// Shared with every card so that only one pick is admitted. It is set by the first click and
    /// not cleared in this class.
    /// </summary>
    public bool isClicked = false;
    /// <summary>
    /// Guards chooseReward so the claim stamp and the reveal run once.
    /// </summary>
    bool isClaimed;
    public GameObject coinImage;
    public GameObject fireballImage;
    public GameObject colorballImage;
    public GameObject lifeImage;


    /// <summary>
    /// Filled only by isDailyRewardAvailable, and only when a saved stamp exists.
    /// </summary>
    public DateTime lastRewardTime;

    public GameObject claimButton;

    /// <summary>
    /// Entries are appended on each enable and never cleared here. setRewards removes one entry per
    /// card dealt.
    /// </summary>
    List<Reward> RewardList = new List<Reward> ();

    Reward chosenReward;
    GameObject chosenRewardGameobject;


    const string FMT = "O"; // ISO 8601


    void OnEnable()
    {
        if(instance == null)
        {
            instance = this;
            Debug.Log ("OnEnable");
        }

        // Coins 1–6, fireballs and colorballs 1–2, and lives 10–30 in steps of 5 make fifteen
        // entries per enable.
        RewardList.Add(new Reward("Coin", 1));
        RewardList.Add(new Reward("Coin", 2));
        RewardList.Add(new Reward("Coin", 3));
        RewardList.Add(new Reward("Coin", 4));
        RewardList.Add(new Reward("Coin", 5));
        RewardList.Add(new Reward("Coin", 6));

        RewardList.Add(new Reward("Fireball", 1));
        RewardList.Add(new Reward("Fireball", 2));
        RewardList.Add(new Reward("Colorball", 1));
        RewardList.Add(new Reward("Colorball", 2));

        RewardList.Add(new Reward("Life", 10));
        RewardList.Add(new Reward("Life", 15));
        RewardList.Add(new Reward("Life", 20));
        RewardList.Add(new Reward("Life", 25));
        RewardList.Add(new Reward("Life", 30));
        setRewards();
    }

    public void setRewards()
    {
        foreach (GameObject button in buttons)
        {
            // Random.Range with ints excludes the upper bound, and removing each pick keeps draws
            // distinct. With 3 cards the pool goes 15, 14, 13 and ends at 12. The pool must hold
            // at least as many entries as there are cards.
            int randint = UnityEngine.Random.Range(0, RewardList.Count);

            button.GetComponent<DailyRewardButton>().setReward(RewardList.ElementAt(randint));
            RewardList.RemoveAt(randint);
        }
    }

    public void chooseReward(Reward a, GameObject b)
    {
        if (isClaimed == false)
        {
            foreach (GameObject button in buttons)
            {
                // Child 0 and child 4 of each card are hidden for the reveal, and claim turns
                // child 4 back on.
                button.transform.GetChild(0).gameObject.SetActive(false);
                if (button.transform.GetChild(4).gameObject.activeSelf == true)
                {
                    button.transform.GetChild(4).gameObject.SetActive(false);
                }
            }
            b.GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(0).gameObject.SetActive(true);
            // Round-trip FMT ("O"), matching the ParseExact in isDailyRewardAvailable.
            PlayerPrefs.SetString("LastRewardTime", System.DateTime.Now.ToString(FMT));
            isClaimed = true;
            chosenReward = a;
            chosenRewardGameobject = b;
            StartCoroutine("showRewards");
        }
    }

    IEnumerator showRewards()
    {
        yield return new WaitForSeconds(0.5f);
        List<GameObject> tmpp = new List<GameObject>();
        // Drawing from this copy and shrinking it makes the loop visit every card once, in random
        // order, while buttons keeps its own order.
        tmpp = buttons.ToList();
        for (int j = 0; j < buttons.Length; j++)
        {
            int randomInt = UnityEngine.Random.Range(0, tmpp.Count);
            // The chosen card is removed unchanged. Each other card is dimmed to half alpha and
            // has its lock animation played.
            if (tmpp.ElementAt(randomInt).GetComponent<DailyRewardButton>().isChosen == false)
            {
                tmpp.ElementAt(randomInt).GetComponent<DailyRewardButton>().back.SetActive(true);
                tmpp.ElementAt(randomInt).GetComponent<DailyRewardButton>().lockImage.GetComponent<Animation>().Play();
                tmpp.ElementAt(randomInt).GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
                tmpp.ElementAt(randomInt).GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(1).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
                tmpp.ElementAt(randomInt).GetComponent<DailyRewardButton>().rewardImage.GetComponent<UnityEngine.UI.Image>().enabled = false;
                tmpp.ElementAt(randomInt).GetComponent<DailyRewardButton>().rewardImage.SetActive(true);
                tmpp.RemoveAt(randomInt);

            }
            else
            {
                tmpp.RemoveAt(randomInt);
            }
            // Cards appear 0.2 s apart after a 0.5 s pause, so with 3 cards the claim button shows
            // after 1.1 s.
            yield return new WaitForSeconds(0.2f);
        }
        claimButton.SetActive(true);
    }


    IEnumerator claim()
    {
        chosenRewardGameobject.GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
        // The grant waits 1.2 s for the reward animation. By then claimReward has already switched
        // the panel buttons.
        yield return new WaitForSeconds(1.2f);
        SoundBase.Instance.gameObject.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);

        foreach (GameObject button in buttons)
        {
            button.transform.GetChild(4).gameObject.SetActive(true);
            button.GetComponent<DailyRewardButton>().rewardImage.gameObject.SetActive(false);
            button.GetComponent<DailyRewardButton>().lockImage.gameObject.SetActive(false);
        }

        if (chosenReward.type == "Coin")
        {
            InitScriptName.InitScript.Instance.AddGems(chosenReward.value);
            LogSOURCEEvent("Reward_Token", 0, PlayerPrefs.GetInt("OpenLevel"), chosenReward.value, 1.0);
        }
        else if (chosenReward.type == "Fireball")
        {
            // The PlayerPrefs key is the enum member's name, such as FireBallBoost. The reward
            // adds to the stored count, which reads as 0 when absent.
            PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + chosenReward.value);
            LogSOURCEEvent("Reward_AltBoosterLava", 0, PlayerPrefs.GetInt("OpenLevel"), chosenReward.value, 1.0);
        }

        else if (chosenReward.type == "Colorball")
        {
            PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + chosenReward.value);
            LogSOURCEEvent("Reward_AltBoosterVenn", 0, PlayerPrefs.GetInt("OpenLevel"), chosenReward.value, 1.0);
        }

        else if (chosenReward.type == "Life")
        {
            // Each life value calls LifesUnlimitedOpen or LifesUnlimitedAdd with 6000 plus that
            // value, so 25 passes 6025. If LifesUnlimited is neither 0 nor 1, nothing is granted.
            if (chosenReward.value == 30)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(6030);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(6030);
                        NotificationManager.Cancel(4);
                        break;
                }
            }
            else if (chosenReward.value == 25)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(6025);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(6025);
                        NotificationManager.Cancel(4);
                        break;
                }
            }
            else if (chosenReward.value == 20)
            {

                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(6020);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(6020);
                        NotificationManager.Cancel(4);
                        break;
                }
            }
            else if (chosenReward.value == 15)
            {

                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(6015);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(6015);
                        NotificationManager.Cancel(4);
                        break;
                }

            }
            else if (chosenReward.value == 10)
            {

                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(6010);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
						InitScriptName.InitScript.Instance.LifesUnlimitedAdd(6010);
                        NotificationManager.Cancel(4);
                        break;
                }
            }
        }
    }

    public void claimReward()
    {
        // claim runs up to its first yield immediately, so its animation starts before these panel
        // switches. The grant itself lands 1.2 s later.
        StartCoroutine ("claim");

        if (GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ComeAgain").gameObject.activeSelf == false)
        {
            GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ComeAgain").gameObject.SetActive(true);
        }
        if (GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("Claim").gameObject.activeSelf == true)
        {
            GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("Claim").gameObject.SetActive(false);
        }
        if (GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("Continue").gameObject.activeSelf == false)
        {
            GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("Continue").gameObject.SetActive(true);
        }
    }

    public bool isDailyRewardAvailable()
    {
        string lastRewardTimeText = PlayerPrefs.GetString("LastRewardTime");
        if(!string.IsNullOrEmpty(lastRewardTimeText)){
          // Compares local calendar days, not 24-hour spans. A claim at 23:50 makes a new reward
          // available at 00:05.
          lastRewardTime = DateTime.ParseExact(lastRewardTimeText, FMT, CultureInfo.InvariantCulture);
    		if (System.DateTime.Now.Date >lastRewardTime.Date) {
    			return true;
    		} else {
    			return false;
    		}
        }else {
          // A missing or empty stamp means no claim was ever saved, so a reward is available.
          return true;
        }



    }

    public void openMenuPlay()
    {
        if (GameObject.Find("Canvas").transform.Find("DailyReward").gameObject.activeSelf == true)
        {
            GameObject.Find("Canvas").transform.Find("DailyReward").gameObject.SetActive(false);
        }

        SoundBase.Instance.gameObject.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);

        // MenuPlay opens 0.5 s after the DailyReward panel closes.
        Invoke("openMenuPlayInvoke", 0.5f);
    }
    void openMenuPlayInvoke()
    {
        {
            GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);
        }
    }

    public void LogSOURCEEvent(string label, int game_Index, int level_Index, int value, double valToSum)
    {
        Dictionary<string, object> parameter = new Dictionary<string, object>();
        parameter["Label"] = label;
        parameter["Game_Index"] = game_Index;
        parameter["Level_Index"] = level_Index;
        parameter["Value"] = value;

        // Posts a SOURCE app event through the Facebook SDK, with valToSum as its summed value.
        // Callers here pass game index 0, the saved OpenLevel, the reward amount and 1.0.
        FB.LogAppEvent("SOURCE", (float)valToSum, parameter);
    }
}
