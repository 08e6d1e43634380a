using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The star box on the map: the stars won are gathered in PlayerPrefs "StarBoxCount", and at twenty
/// the box opens for a chest gift.
/// </summary>
public class StarBoxManager : MonoBehaviour
{
    public static StarBoxManager instance;

    /// <summary>The stars of the last win still flying to the box.</summary>
    public static int lastEarnedStars;

    public const int starsToOpen = 20;

    public GameObject tutorial;
    public GameObject tutorial2;
    public GameObject openButton;
    public GameObject closeButton;
    public Text starCount;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Back on the map after a win, the stars won fly into the box.
    /// </summary>
    void Start()
    {
        updateButton();
        if (lastEarnedStars > 0)
        {
            InOutManager.instance.starBoxAnim(PlayerPrefs.GetInt("OpenLevel"), lastEarnedStars);
        }
    }

    /// <summary>
    /// Shows the stars gathered, less those still flying, and the open button once there are enough.
    /// </summary>
    public void updateButton()
    {
        int count = PlayerPrefs.GetInt("StarBoxCount") - lastEarnedStars;
        if (starCount != null)
        {
            starCount.text = Mathf.Min(count, starsToOpen) + "/" + starsToOpen;
        }
        openButton.SetActive(count >= starsToOpen);
        closeButton.SetActive(count < starsToOpen);
    }

    public void openBox()
    {
        if (PlayerPrefs.GetInt("StarBoxCount") >= starsToOpen)
        {
            PlayerPrefs.SetInt("StarBoxCount", PlayerPrefs.GetInt("StarBoxCount") - starsToOpen);
            PlayerPrefs.Save();
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.starBox);
            ChestMap.instance.OpenStarBox();
            tutorial2.SetActive(false);
        }
        updateButton();
    }
}
