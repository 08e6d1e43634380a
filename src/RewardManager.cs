using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The reward game's menus: entering the event's map, and after its gift going back to the map the
/// player came from.
/// </summary>
public class RewardManager : MonoBehaviour
{
    /// <summary>
    /// The event's play button: the reward map opens at the next reward level.
    /// </summary>
    public void PlayRewardGame()
    {
        PlayerPrefs.SetInt("RewadLevels", 5);
        PlayerPrefs.SetInt("OpenLevel_reward", PlayerPrefs.GetInt("lastOpenedLevel_rewarded") + 1);
        SceneManager.LoadScene("mapReward");
    }

    /// <summary>
    /// The gift menu's Claim, opened on the reward map once the round's levels are won: the gift
    /// that RewardGifts shows for the round is given, the round ends, and the gift flies in before
    /// the map opens. The menu's icons are, by index, rainbow, unlimited lives (labelled with its
    /// hours), venn, ivy, lava, rocket and eagle, as InOutManager.rewardedGameWin takes them; a
    /// shown booster's label is its count ("x2").
    /// </summary>
    public void ClaimGift()
    {
        GameObject[] icons = GetComponent<RewardGifts>().rewardgift1;
        string[] keys = { "" + BoostType.RainbowBallBoost, null, "" + BoostType.ColorBallBoost, "ivyBoost", "lavaBoost", "rocketBoost", "eagleBoost" };
        int[] counts = new int[keys.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            if (icons[i].activeSelf)
            {
                string label = icons[i].transform.Find("Image/Text").GetComponent<Text>().text;
                counts[i] = int.Parse(i == 1 ? label.Split(' ')[0] : label.Substring(1));
                if (i != 1)
                {
                    PlayerPrefs.SetInt(keys[i], PlayerPrefs.GetInt(keys[i]) + counts[i]);
                }
            }
        }
        if (InitScript.Instance.LifesUnlimited == 1)
        {
            InitScript.Instance.LifesUnlimitedAdd(counts[1]);
            NotificationManager.Cancel(4);
        }
        else
        {
            InitScript.Instance.LifesUnlimitedOpen(counts[1]);
            InitScript.Instance.LifesObjectChange();
        }
        InitScript.Instance.RainbowBallBoost = PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost);
        InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt("" + BoostType.ColorBallBoost);
        // The round is over: its button leaves the map, and the next round starts at its first
        // level.
        PlayerPrefs.SetInt("RG_number", PlayerPrefs.GetInt("RG_number") + PlayerPrefs.GetInt("RG_number") % 2);
        RewardTimer.resetLevels();
        PlayerPrefs.SetInt("RewadLevels", 0);
        // The lives' code is the one the animation labels in hours: 102 for 2 hours.
        InOutManager.instance.StartCoroutine(InOutManager.instance.rewardedGameWin(100 + counts[1], counts[0], counts[2], counts[3], counts[4], counts[5], counts[6]));
    }

    public void GotoMap()
    {
        gameObject.SetActive(false);
        if (SceneManager.GetActiveScene().name == "game" && PlayerPrefs.GetInt("RewadLevels") == 5)
        {
            SceneManager.LoadScene("mapReward");
        }
        else
        {
            SceneManager.LoadScene("map");
        }
    }
}
