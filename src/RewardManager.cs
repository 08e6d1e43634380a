using UnityEngine;
using UnityEngine.SceneManagement;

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
