/*
 * Backs one card on the daily reward board. The manager calls setReward, which builds an icon
 * prefab for the reward's type under rewardImage and fills in its count label. rewardChosen
 * handles a click: the manager's isClicked flag lets only the first click on the whole board
 * through. That click reveals the card, may swap its reward, and passes the reward and the card to
 * DailyRewardManager.chooseReward.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardButton : MonoBehaviour
{
    GameObject icon;
    public GameObject lockImage;
    public GameObject rewardImage;
    public GameObject back;

    Reward assignedReward;
    public Text count;
    /// <summary>
    /// Read by the manager's reveal coroutine, which skips the chosen card while uncovering the
    /// others.
    /// </summary>
    public bool isChosen = false;

    public void setReward(Reward r)
    {
        assignedReward = r;
        // Only these four type strings create an icon; any other type leaves icon and count unset.
        if (assignedReward.type == "Coin")
        {
            icon = Instantiate(DailyRewardManager.instance.coinImage, rewardImage.transform.position, rewardImage.transform.rotation);
            icon.transform.SetParent(rewardImage.transform);
            // SetParent keeps the world transform by default, so the local scale is reset to 1 to
            // follow the parent's scaling.
            icon.transform.localScale = new Vector3(1, 1, 1);
            // Every icon prefab must hold its count Text at child 1, then that child's child 0.
            count = icon.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>();
            count.text = assignedReward.value.ToString();
        }
        else if (assignedReward.type == "Fireball")
        {
            icon = Instantiate(DailyRewardManager.instance.fireballImage, rewardImage.transform.position, rewardImage.transform.rotation);
            icon.transform.SetParent(rewardImage.transform);
            icon.transform.localScale = new Vector3(1, 1, 1);
            count = icon.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>();
            count.text = assignedReward.value.ToString();
        }
        else if (assignedReward.type == "Colorball")
        {
            icon = Instantiate(DailyRewardManager.instance.colorballImage, rewardImage.transform.position, rewardImage.transform.rotation);
            icon.transform.SetParent(rewardImage.transform);
            icon.transform.localScale = new Vector3(1, 1, 1);
            count = icon.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>();
            count.text = assignedReward.value.ToString();
        }
        else if (assignedReward.type == "Life")
        {
            icon = Instantiate(DailyRewardManager.instance.lifeImage, rewardImage.transform.position, rewardImage.transform.rotation);
            icon.transform.SetParent(rewardImage.transform);
            icon.transform.localScale = new Vector3(1, 1, 1);
            count = icon.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>();
            count.text = assignedReward.value.ToString();
        }
    }

    public void rewardChosen()
    {
        // isClicked lives on the manager, so once any card is picked, every other card ignores
        // clicks.
        if (DailyRewardManager.instance.isClicked == false)
        {
            DailyRewardManager.instance.isClicked = true;
            SoundBase.Instance.gameObject.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.dailyReward);
            DailyRewardManager.instance.buttons[1].gameObject.transform.parent.gameObject.GetComponent<Animation> ().Stop ();
            isChosen = true;
            rewardImage.SetActive(true);
            // While DailyRewardFirstUse is missing or 0, the dealt reward is dropped for 5 coins.
            // A player's first pick therefore always pays 5 coins, whatever the card held.
            if (PlayerPrefs.HasKey("DailyRewardFirstUse"))
            {
                if (PlayerPrefs.GetInt("DailyRewardFirstUse") == 0)
                {
                    Destroy(icon);
                    GameObject coinIcon = Instantiate(DailyRewardManager.instance.coinImage, rewardImage.transform.position, rewardImage.transform.rotation);
                    coinIcon.transform.SetParent(rewardImage.transform);
                    coinIcon.transform.localScale = new Vector3(1, 1, 1);
                    count = coinIcon.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>();
                    // Written into assignedReward before chooseReward is called, so the manager
                    // grants the coins rather than the card's dealt reward.
                    assignedReward.value = 5;
                    assignedReward.type = "Coin";
                    count.text = "5";
                }
            }
            else
            {
                Destroy(icon);
                GameObject coinIcon = Instantiate(DailyRewardManager.instance.coinImage, rewardImage.transform.position, rewardImage.transform.rotation);
                coinIcon.transform.SetParent(rewardImage.transform);
                coinIcon.transform.localScale = new Vector3(1, 1, 1);
                count = coinIcon.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>();
                assignedReward.value = 5;
                assignedReward.type = "Coin";
                count.text = "5";
            }
            lockImage.SetActive(false);
            DailyRewardManager.instance.chooseReward(assignedReward, gameObject);
            // Set only after chooseReward, so every later pick keeps the reward the card was
            // dealt.
            PlayerPrefs.SetInt("DailyRewardFirstUse", 1);
        }
    }
}
