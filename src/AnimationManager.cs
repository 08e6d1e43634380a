using InitScriptName;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The buttons of the level menus (MenuPlay, MenuComplete, MenuPreGameOver, MenuGameOver, the
/// game-over booster picker), of the life shop, and of the shops that close over a level.
/// </summary>
public class AnimationManager : MonoBehaviour
{
    /// <summary>
    /// Buys a boost with gems, or opens the gem shop when the gems are short.
    /// </summary>
    public void BuyBoost(BoostType boostType, int price, int count)
    {
        if (InitScript.Gems >= price)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.coin);
            InitScript.Instance.BuyBoost(boostType, price, count);
            CloseMenu();
        }
        else
        {
            GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        }
    }

    /// <summary>The life shop's prices, in gems, of two lives and of a full five.</summary>
    public int twoLivesPrice = 12;
    public int fiveLivesPrice = 24;

    /// <summary>
    /// The life shop's buttons: two lives, or all five, for gems; the gem shop opens when the gems
    /// are short.
    /// </summary>
    public void BuyLives(int lives)
    {
        int price = lives == 5 ? fiveLivesPrice : twoLivesPrice;
        if (InitScript.Gems < price)
        {
            GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
            return;
        }
        InitScript.Instance.SpendGems(price);
        if (lives == 5)
        {
            InitScript.Instance.Restore5Lifes();
        }
        else
        {
            InitScript.Instance.RestoreLifes();
        }
        InOutManager.instance.StartCoroutine(InOutManager.instance.LiveShop(lives));
        CloseMenu();
    }

    /// <summary>
    /// MenuPlay's Play: a life is spent, unless lives are unlimited, and the chosen level starts.
    /// Without a life the life shop opens instead.
    /// </summary>
    public void PlayLevel()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
        if (InitScript.Instance.LifesUnlimited != 1)
        {
            if (InitScript.Instance.GetLife() <= 0)
            {
                GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.SetActive(true);
                return;
            }
            InitScript.Instance.SpendLife(1);
            // The player hears when a life has come back.
            AutoNotification.autoNotification.PushAdd();
        }
        SceneManager.LoadScene("game");
    }

    /// <summary>
    /// MenuComplete's Next: back to the map with the next level's play menu open.
    /// </summary>
    public void NextLevel()
    {
        string key = PlayerPrefs.GetInt("RewadLevels") == 5 ? "OpenLevel_reward" : "OpenLevel";
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
        InitScript.openNext = true;
        GoToMap();
    }

    /// <summary>
    /// The game-over booster picker's Play: the same level again, for a life.
    /// </summary>
    public void RetryLevel()
    {
        PlayLevel();
    }

    /// <summary>
    /// The quit menu's Yes: the level is left, with the life spent on it and the crown streak.
    /// </summary>
    public void QuitLevel()
    {
        PlayerPrefs.SetInt("crownNumber", 0);
        GoToMap();
    }

    public void GoToMap()
    {
        SceneManager.LoadScene(PlayerPrefs.GetInt("RewadLevels") == 5 ? "mapReward" : "map");
    }

    /// <summary>
    /// The rewarded videos of the lost level's menu (award 5) and of the life shop (award 6): the
    /// ads manager gives the award once the video has been watched.
    /// </summary>
    public void ShowRewardedVideo(int award)
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        if (AMR.AMRSDK.isRewardedVideoReady())
        {
            PlayerPrefs.SetInt("RewardedVideoAwards", award);
            AMR.AMRSDK.showRewardedVideo();
        }
        else
        {
            Debug.Log("unity-script: IronSource.Agent.isRewardedVideoAvailable - False");
        }
    }

    /// <summary>
    /// Closes the menu; a paused level plays on.
    /// </summary>
    public void CloseMenu()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.close);
        gameObject.SetActive(false);
        if (SceneManager.GetActiveScene().name == "game" && GamePlay.Instance.GameStatus == GameState.Pause)
        {
            GamePlay.Instance.GameStatus = GameState.Playing;
        }
    }
}
