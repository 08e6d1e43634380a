/*
 * Sets up the gems shop on each enable. It picks one shop layout and banner by the saved buyer
 * tier, swaps the lives widgets by the unlimited-lives flag, and shows the rewarded-ad button only
 * when an AMR rewarded video is ready. OnDisable reverses this: it restores a lives widget and
 * hides every shop and banner, so each enable starts from a blank layout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopConditions : MonoBehaviour
{
    /// <summary>
    /// Set by whichever instance first runs Awake, Start or OnEnable; later instances never replace
    /// it.
    /// </summary>
    public static ShopConditions Instance;

    public GameObject[] Shops, Banners;
    public bool oneTimePlay = false;
    public GameObject LifesUnlimited;
    public GameObject LifesGemsShop, LifesGemsShopUnlimited;
    public GameObject LifesTimer;
    public GameObject RestoreButton;

    void Awake ()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // The restore button is hidden once here, and nothing in this class shows it again.
        RestoreButton.gameObject.SetActive(false);
    }

    void Start ()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void OnEnable ()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // Buyer values 0 to 4 each enable the matching Shops and Banners entry, so both arrays
        // need at least five items. Any other value enables none, and a missing key reads as 0.
        switch (PlayerPrefs.GetInt("buyer"))
        {
            case 0:
                Shops[0].gameObject.SetActive(true);
                Banners[0].gameObject.SetActive(true);
                break;
            case 1:
                Shops[1].gameObject.SetActive(true);
                Banners[1].gameObject.SetActive(true);
                break;
            case 2:
                Shops[2].gameObject.SetActive(true);
                Banners[2].gameObject.SetActive(true);
                break;
            case 3:
                Shops[3].gameObject.SetActive(true);
                Banners[3].gameObject.SetActive(true);
                break;
            case 4:
                Shops[4].gameObject.SetActive(true);
                Banners[4].gameObject.SetActive(true);
                break;
        }

        oneTimePlay = true;

        // Case 0 leaves LifesUnlimited untouched, and case 1 leaves LifesTimer untouched; any
        // other value changes nothing.
        switch (InitScriptName.InitScript.Instance.LifesUnlimited)
        {
            case 0:
                LifesGemsShop.gameObject.SetActive(true);
                LifesGemsShopUnlimited.gameObject.SetActive(false);
                LifesTimer.gameObject.SetActive(false);
                break;
            case 1:
                LifesUnlimited.gameObject.SetActive(false);
                LifesGemsShop.gameObject.SetActive(false);
                LifesGemsShopUnlimited.gameObject.SetActive(true);
                break;
        }
        if (AMR.AMRSDK.isRewardedVideoReady())
        {
            // The button is found by the path Canvas/GemsShop/Image/RewardedAds on every enable,
            // so renaming any step makes a lookup return null.
            GameObject.Find("Canvas").transform.Find("GemsShop").transform.Find("Image").transform.Find("RewardedAds").gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("unity-script: IronSource.Agent.isRewardedVideoAvailable - False");
            GameObject.Find("Canvas").transform.Find("GemsShop").transform.Find("Image").transform.Find("RewardedAds").gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        // In the mapReward scene, or when RewadLevels is 0, the widget matching the lives flag is
        // shown again; if both hold, it is simply activated twice.
        if (SceneManager.GetActiveScene().name == "mapReward")
        {
            switch (InitScriptName.InitScript.Instance.LifesUnlimited)
            {
                case 0:
                    LifesTimer.gameObject.SetActive(true);
                    break;
                case 1:
                    LifesUnlimited.gameObject.SetActive(true);
                    break;
            }
        }

        if (PlayerPrefs.GetInt("RewadLevels") == 0)
        {
            switch (InitScriptName.InitScript.Instance.LifesUnlimited)
            {
                case 0:
                    LifesTimer.gameObject.SetActive(true);
                    break;
                case 1:
                    LifesUnlimited.gameObject.SetActive(true);
                    break;
            }
        }

        foreach (GameObject go in Shops)
        {
            go.SetActive(false);
        }
        foreach (GameObject go in Banners)
        {
            go.SetActive(false);
        }
    }

    public void ShowRewarded()
    {
        if (AMR.AMRSDK.isRewardedVideoReady())
        {
            AMR.AMRSDK.showRewardedVideo();
            GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(false);
            // Stores 2 under RewardedVideoAwards right after the video is requested; the shop
            // panel has already been hidden by then.
            PlayerPrefs.SetInt("RewardedVideoAwards", 2);
        }
        else
        {
            Debug.Log("unity-script: IronSource.Agent.isRewardedVideoAvailable - False");
        }
    }
}
