using System.Collections;
using UnityEngine;

/// <summary>
/// The lucky wheel popup: a spin turns the wheel to one of its twelve prizes and hands it to
/// DailyRewards.ClaimPrize; the bar shows the spins toward the big chest (five spins).
/// </summary>
public class DailyRewardsInterface : MonoBehaviour
{
    public static DailyRewardsInterface instance;

    public Transform wheel;
    public float spinTime = 3f;
    public bool isSpinning;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        UpdateUI();
    }

    /// <summary>
    /// Shows one step of the bar for each spin made toward the big chest.
    /// </summary>
    public void UpdateUI()
    {
        GameObject[] bar = DailyRewards.instance.barCount;
        for (int i = 0; bar != null && i < bar.Length; i++)
        {
            bar[i].SetActive(i < PlayerPrefs.GetInt("countDaily"));
        }
    }

    /// <summary>
    /// The spin button: a rewarded ad is shown, and when it has been watched the wheel turns.
    /// </summary>
    public void SpinWithAd()
    {
        if (!isSpinning && AMR.AMRSDK.isRewardedVideoReady())
        {
            PlayerPrefs.SetInt("RewardedVideoAwards", 4);
            AMR.AMRSDK.showRewardedVideo();
        }
    }

    public void TurnWheel(bool isFree)
    {
        if (!isSpinning)
        {
            StartCoroutine(Spin(Random.Range(0, 12)));
        }
    }

    IEnumerator Spin(int award)
    {
        isSpinning = true;
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.luckyWheel);
        float startTime = Time.time;
        float finalAngle = -(5 * 360 + award * 30);
        while (Time.time - startTime < spinTime)
        {
            if (wheel != null)
            {
                wheel.eulerAngles = new Vector3(0, 0, Mathf.Lerp(0, finalAngle, (Time.time - startTime) / spinTime));
            }
            yield return null;
        }
        isSpinning = false;
        DailyRewards.instance.ClaimPrize(award);
        UpdateUI();
    }
}
