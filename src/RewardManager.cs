using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The reward game's gift menu: after its gift it goes back to the map the player came from.
/// </summary>
public class RewardManager : MonoBehaviour
{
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
