/*
 * Drives a chest reward popup. OpenChestGift picks which chest graphic to show and, on the object
 * named Claimscreen, stores the star, life, color ball and fire ball amounts in private fields.
 * openChest swaps the visible chest to its second child, plays sounds and the animation, and hands
 * those amounts to InOutManager's ChestOpen coroutine. Claim then grants them: gems through
 * InitScript, life codes mapped to unlimited-lives calls, and booster counts added into
 * PlayerPrefs. It also resets the Claimscreen children and hides this object, so rewards come only
 * from amounts that an earlier OpenChestGift on the Claimscreen object stored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChestGift : MonoBehaviour
{
    public GameObject[] reward1;
    public GameObject[] reward2;
    public GameObject[] buttons;
    public GameObject[] icons;
    public GameObject starBankChest;
    public GameObject levelBoxChest;
    public GameObject luckySpinChest;
    /// <summary>
    /// Static, so every ChestGift shares it. Claim writes it to the "ChestGift" PlayerPrefs key,
    /// but nothing in this class assigns it.
    /// </summary>
    public static int chestnumber;
    /// <summary>
    /// Reward amounts held between OpenChestGift and Claim: stars, life code, fire balls and color
    /// balls. Claim does not reset them, so they keep their values until the next OpenChestGift on
    /// the Claimscreen object replaces them.
    /// </summary>
    int str, inf, fb, cb;
    void Start()
    {

    }

    public void OpenChestGift(int star, int life, int colorb, int fireb, int chestNo)
    {
        // chestNo 1, 2 and 3 activate the level box, star bank and lucky spin chest. Any other
        // number activates none, and a chest that is already active is not hidden here.
        if (chestNo == 1)
        {
            levelBoxChest.SetActive(true);
        }
        else if (chestNo == 2)
        {
            starBankChest.SetActive(true);
        }
        else if (chestNo == 3)
        {
            luckySpinChest.SetActive(true);
        }

        // Hides the first five slots of both reward arrays, so each array needs at least five
        // entries or this throws IndexOutOfRangeException.
        for (int i = 0; i < 5; i++)
        {
            reward1[i].gameObject.SetActive(false);
            reward2[i].gameObject.SetActive(false);
        }

        // Only the instance on the object named Claimscreen keeps the amounts; colorb goes to cb
        // and fireb to fb. On any other object the stored fields are left as they were and the
        // first reward1 slot is shown instead.
        if (gameObject.name == "Claimscreen")
        {
            str = star;
            inf = life;
            fb = fireb;
            cb = colorb;
        }
        else
        {
            reward1[0].gameObject.SetActive(true);
        }
    }

    // Method to Chest Animations
    public void openChest()
    {
        // The checks run in a fixed order, so if more than one chest is active the star bank wins
        // over the level box, and the level box over the lucky spin. Only the first match swaps
        // child 0 off and child 1 on.
        if (starBankChest.activeInHierarchy)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.boxCover);
            starBankChest.transform.GetChild(0).gameObject.SetActive(false);
            starBankChest.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (levelBoxChest.activeInHierarchy)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.boxCover);
            levelBoxChest.transform.GetChild(0).gameObject.SetActive(false);
            levelBoxChest.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (luckySpinChest.activeInHierarchy)
        {
            // The lucky spin chest opens without the box cover sound.
            luckySpinChest.transform.GetChild(0).gameObject.SetActive(false);
            luckySpinChest.transform.GetChild(1).gameObject.SetActive(true);
        }
        // This sound, the animation and the coroutine run even when none of the three chests is
        // active.
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.boxPopupOpen);
        GetComponent<Animation>().Play();
        // Passes fire balls before color balls, the reverse of OpenChestGift's parameter order.
        // The coroutine runs on this component, so deactivating this object, as Claim does, stops
        // it.
        StartCoroutine(InOutManager.instance.ChestOpen(str, inf, fb, cb));
    }

    public void Claim()
    {
        // GameObject.Find returns only active objects, so Canvas must be active. transform.Find
        // also reaches inactive children, which is why the hidden children below can be found and
        // shown again.
        if (GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Button_claim").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Button_claim").gameObject.SetActive(false);
        }

        // Together with the check above, Button_claim ends visible exactly when Button is
        // inactive.
        if (!GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Button").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Button_claim").gameObject.SetActive(true);
        }

        // Hides each opened child and then its parent chest, then restores Chest_closed, so the
        // screen starts in its closed state the next time it opens.
        if (GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Chest").transform.Find("Chest_opened").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Chest").transform.Find("Chest_opened").gameObject.SetActive(false);
        }

        if (GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("LevelBox").transform.Find("StarBank_opened").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("LevelBox").transform.Find("StarBank_opened").gameObject.SetActive(false);
        }

        if (GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("StarBox").transform.Find("LevelBoxOpened").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("StarBox").transform.Find("LevelBoxOpened").gameObject.SetActive(false);
        }

        if (GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Chest").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Chest").gameObject.SetActive(false);
        }

        if (GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("LevelBox").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("LevelBox").gameObject.SetActive(false);
        }

        if (GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("StarBox").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("StarBox").gameObject.SetActive(false);
        }

        if (!GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Chest").transform.Find("Chest_closed").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("Claimscreen").transform.Find("Chest").transform.Find("Chest_closed").gameObject.SetActive(true);
        }

        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);

        // Each reward type is granted only when its amount is above zero; zero or negative amounts
        // skip it.
        if (str > 0)
        {
            InitScriptName.InitScript.Instance.AddGems(str);
            LogSOURCEEvent("Reward_Token", 0, PlayerPrefs.GetInt("OpenLevel"), str, 1);
        }

        // inf is a code rather than a count. 98 to 104 map to 1, 2, 3, 6, 8, 12 and 24, 105 maps
        // to 3 and 106 to 10, while 6005, 6010, 6015, 6020 and 6030 pass through unchanged. Any
        // other positive value grants nothing; for example, inf 101 calls LifesUnlimitedOpen(6) or
        // LifesUnlimitedAdd(6).
        if (inf > 0)
        {
            if (inf == 98)
            {
                // LifesUnlimited 0 starts the unlimited state and refreshes the life display, 1
                // adds to it and cancels notification 4, and any other value does nothing. Every
                // branch below follows this pattern.
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(1);
                        InitScriptName.InitScript.Instance.LifesObjectChange();

                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(1);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 99)
            {

                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(2);
                        InitScriptName.InitScript.Instance.LifesObjectChange();

                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(2);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 100)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(3);
                        InitScriptName.InitScript.Instance.LifesObjectChange();

                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(3);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 101)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(6);
                        InitScriptName.InitScript.Instance.LifesObjectChange();

                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(6);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 102)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(8);
                        InitScriptName.InitScript.Instance.LifesObjectChange();

                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(8);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 103)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(12);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(12);
                        NotificationManager.Cancel(4);

                        break;
                }
            }
            else if (inf == 104)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(24);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(24);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 105)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(3);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(3);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 106)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(10);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(10);
                        NotificationManager.Cancel(4);


                        break;
                }
            }
            else if (inf == 6005)
            {
                switch (InitScriptName.InitScript.Instance.LifesUnlimited)
                {
                    case 0:
                        InitScriptName.InitScript.Instance.LifesUnlimitedOpen(6005);
                        InitScriptName.InitScript.Instance.LifesObjectChange();
                        break;
                    case 1:
                        InitScriptName.InitScript.Instance.LifesUnlimitedAdd(6005);
                        NotificationManager.Cancel(4);
                        break;
                }
            }
            else if (inf == 6010)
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
            else if (inf == 6015)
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
            else if (inf == 6020)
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
            else if (inf == 6030)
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
        }

        if (fb > 0)
        {
            // Adds to the saved count, which GetInt reads as 0 when the key is missing. For
            // example, a stored 2 plus fb 3 saves 5.
            PlayerPrefs.SetInt(BoostType.FireBallBoost + "", PlayerPrefs.GetInt(BoostType.FireBallBoost + "") + fb);
            // Logs a fixed value of 90, not the number of boosters granted.
            LogSOURCEEvent("Reward_AltBoosterLava", 0, PlayerPrefs.GetInt("OpenLevel"), 90, 1);
        }

        if (cb > 0)
        {
            PlayerPrefs.SetInt(BoostType.ColorBallBoost + "", PlayerPrefs.GetInt(BoostType.ColorBallBoost + "") + cb);
            // Same fixed value of 90 as the fire ball event.
            LogSOURCEEvent("Reward_AltBoosterVenn", 0, PlayerPrefs.GetInt("OpenLevel"), 90, 1);
        }
        // Arguments go in the order stars, lives, fire, color, the same order used for ChestOpen.
        InOutManager.instance.startAnimationChest(str, inf, fb, cb);
        // Copies the saved booster counts back into InitScript so its in-memory values match what
        // was just written.
        InitScriptName.InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt(BoostType.ColorBallBoost + "");
        InitScriptName.InitScript.Instance.FireBallBoost = PlayerPrefs.GetInt(BoostType.FireBallBoost + "");
        PlayerPrefs.SetInt("ChestGift", chestnumber);
        GameObject friend = null;
        if (GameObject.FindWithTag("Chest") != null)
        {
            friend = GameObject.FindWithTag("Chest");
        }

        // Deactivation comes last, after every reward has been written.
        gameObject.SetActive(false);
    }

    public void OpenMenuPlay()
    {
        // Shows MenuPlay only when it is hidden; Canvas must be active for GameObject.Find to
        // reach it.
        if (!GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Continue and QuitButton do the same thing: play the button sound and hide this popup.
    /// </summary>
    public void Continue()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        gameObject.SetActive(false);
    }

    public void QuitButton()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        gameObject.SetActive(false);
    }
   

    void OnDisable()
    {

    } //OnDisable

    /// <summary>
    /// Register an Event with custom parameters
    /// </summary>
    public void LogSOURCEEvent(string label, int game_Index, int level_Index, int value, double valToSum)
    {
        // Packs the label and the three indexes into the event's parameter dictionary. Callers in
        // this class always pass game index 0 and valToSum 1.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["Label"] = label;
        parameters["Game_Index"] = game_Index;
        parameters["Level_Index"] = level_Index;
        parameters["Value"] = value;

        // valToSum is narrowed to float and sent as the event's value to sum.
        Facebook.Unity.FB.LogAppEvent("SOURCE", (float)valToSum, parameters);
    }
}
