/*
 * Drives one boost button. It copies the four stored boost counts from PlayerPrefs into
 * InitScript.Instance and shows its own Count or Image child according to those counts. BuyBoost
 * spends gems directly for the five-balls boost, opens the single-boost shop through
 * OpenBoostShop, opens the gem shop when gems are short, or undoes a selection through UnCheck.
 * Check and UnCheck update state and then call BoostCountText to redraw. Branches depend on the
 * active scene name: game, menu, or any other scene. Each boost's PlayerPrefs key is the name of
 * its enum member.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using InitScriptName;

public class BoostIcon : MonoBehaviour
{
    /// <summary>
    /// Text read by BoostCount; int.Parse throws a FormatException if it holds anything but a plain
    /// integer.
    /// </summary>
    public Text boostCount;
    public BoostType type;
    /// <summary>
    /// Set to true by Check and to false by InitBoost.
    /// </summary>
    bool check;

    /// <summary>
    /// BuyBoost tests these flags to choose between opening the shop and calling UnCheck; UnCheck
    /// clears the matching one, and this class never sets any of them to true.
    /// </summary>
    public bool checkColorBall,
        checkFireBall,
        checkRainbowBall;

    /// <summary>
    /// Overlay objects that UnCheck hides on the icons named AimBoost and ExtraSwitchBallsBoost.
    /// Those icons are looked up by name, not reached through this instance.
    /// </summary>
    public GameObject checkaim, checkswitch;
    public GameObject selectedAim, selectedSwap;

    /// <summary>
    /// Runs once before the first frame. Which icon state applies is chosen by this GameObject's
    /// name, not by type, so an icon whose name matches none of the four cases keeps the state it
    /// was given in the scene.
    /// </summary>
    public void Start()
    {
        // A missing key reads as 0, so on a fresh install every count starts at zero.
        InitScript.Instance.FiveBallsBoost = PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost);
        InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt("" + BoostType.ColorBallBoost);
        InitScript.Instance.FireBallBoost = PlayerPrefs.GetInt("" + BoostType.FireBallBoost);
        InitScript.Instance.RainbowBallBoost = PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost);
        // The five-balls icon has no Count toggle; it only hides Image while the count is above
        // zero. For example, a count of 1 hides it and a count of 0 shows it.
        if (this.gameObject.name == "5BallsBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost) > 0)
            {
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Image").gameObject.SetActive(true);
            }
        }

        // For the other three boosts, Count and Image are never shown together: a positive count
        // shows Count and hides Image, and zero or a negative count does the reverse.
        if (this.gameObject.name == "ColorBallBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) > 0)
            {
                transform.Find("Count").gameObject.SetActive(true);
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Count").gameObject.SetActive(false);
                transform.Find("Image").gameObject.SetActive(true);
            }
        }

        if (this.gameObject.name == "FireBallBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.FireBallBoost) > 0)
            {
                transform.Find("Count").gameObject.SetActive(true);
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Count").gameObject.SetActive(false);
                transform.Find("Image").gameObject.SetActive(true);
            }
        }

        if (this.gameObject.name == "RainbowBallBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost) > 0)
            {
                transform.Find("Count").gameObject.SetActive(true);
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Count").gameObject.SetActive(false);
                transform.Find("Image").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Resyncs on disable so that InitScript holds whatever values were last written to PlayerPrefs
    /// while this icon was active.
    /// </summary>
    private void OnDisable()
    {
        InitScript.Instance.FiveBallsBoost = PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost);
        InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt("" + BoostType.ColorBallBoost);
        InitScript.Instance.FireBallBoost = PlayerPrefs.GetInt("" + BoostType.FireBallBoost);
        InitScript.Instance.RainbowBallBoost = PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost);
    }

    /// <summary>
    /// Button handler with one branch per boost type. Types that match no branch open the gem shop.
    /// </summary>
    public void BuyBoost()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        // Five-balls: with at least 20 gems, 20 are spent and the stored count is set to exactly
        // 1, not added to any earlier count; for example, 25 gems leaves 5. With 19 or fewer, the
        // gem shop opens instead. The type is compared with FiveBall, while the key written is
        // FiveBallsBoost's name.
        if (type == BoostType.FiveBall)
            if (InitScript.Gems >= 20)
            {
                InitScript.Instance.SpendGems(20);
                PlayerPrefs.SetInt("" + BoostType.FiveBallsBoost, 1);
                Check();
            }
            else
            {
                GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
            }
        else if (type == BoostType.ColorBallBoost)

            if (checkColorBall == false)
            {
                // Outside the menu and game scenes the shop opens with no gem check. In game it
                // opens only with at least 10 gems; otherwise the gem shop opens. In menu neither
                // branch runs. Opening the shop spends no gems here.
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    OpenBoostShop(BoostType.ColorBallBoost);
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    if (InitScript.Gems >= 10)
                    {
                        OpenBoostShop(BoostType.ColorBallBoost);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                UnCheck();
            }
        else if (type == BoostType.FireBallBoost)
            if (checkFireBall == false)
            {
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    OpenBoostShop(BoostType.FireBallBoost);
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    // In game the fire-ball shop needs at least 15 gems before it opens.
                    if (InitScript.Gems >= 15)
                    {
                        OpenBoostShop(BoostType.FireBallBoost);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                UnCheck();
            }
        else if (type == BoostType.RainbowBallBoost)

            if (checkColorBall == false)
            {
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    OpenBoostShop(BoostType.RainbowBallBoost);
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    if (InitScript.Gems >= 10)
                    {
                        OpenBoostShop(BoostType.RainbowBallBoost);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                UnCheck();
            }
        else if (type == BoostType.AimBoost)
            if (BoostVariables.AimBoost == false)
            {
                // The aim and extra-switch boosts decide by the shared BoostVariables flags
                // instead of a field, and they open the shop in game and in non-menu scenes
                // without any gem check.
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    OpenBoostShop(BoostType.AimBoost);
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    OpenBoostShop(BoostType.AimBoost);
                }
            }
            else
            {
                UnCheck();
            }
        else if (type == BoostType.ExtraSwitchBallsBoost)
            if (BoostVariables.ExtraSwitchBallsBoost == false)
            {
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    OpenBoostShop(BoostType.ExtraSwitchBallsBoost);
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    OpenBoostShop(BoostType.ExtraSwitchBallsBoost);
                }
            }
            else
            {
                UnCheck();
            }
        else
            GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);


        // Resync after whichever branch ran, because Check or UnCheck may have rewritten
        // PlayerPrefs.
        InitScript.Instance.FiveBallsBoost = PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost);
        InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt("" + BoostType.ColorBallBoost);
        InitScript.Instance.FireBallBoost = PlayerPrefs.GetInt("" + BoostType.FireBallBoost);
        InitScript.Instance.RainbowBallBoost = PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost);
    }


    /// <summary>
    /// Resets the icon to its unselected look. The child named after type (for example
    /// Count/AimBoost) is enabled, but it only appears once Count itself is activated, as Check
    /// does.
    /// </summary>
    public void InitBoost()
    {
        transform.Find("Count").gameObject.SetActive(false);
        transform.Find("Image").gameObject.SetActive(true);
        transform.Find("Count/" + type).gameObject.SetActive(true);
        check = false;
    }

    /// <summary>
    /// Marks the icon selected and shows Count in place of Image. BoostCountText may then switch
    /// them back based on the name and the stored count; for example, ColorBallBoost with a stored
    /// 0 ends up showing Image again.
    /// </summary>
    public void Check()
    {
        check = true;
        if (!transform.Find("Count").gameObject.activeSelf)
        {
            transform.Find("Count").gameObject.SetActive(true);
        }

        transform.Find("Image").gameObject.SetActive(false);
        BoostCountText();
    }

    /// <summary>
    /// Undoes a selection. In game and in non-menu scenes, the three consumable boosts take one
    /// from their stored count and add gems; the amounts depend on the scene, for example
    /// ColorBallBoost adds 14 in game and 20 elsewhere, and FireBallBoost adds 15 and 10. In menu,
    /// only the resync and redraw at the end run.
    /// </summary>
    public void UnCheck()
    {
        if (SceneManager.GetActiveScene().name == "game")
        {
            // The five-balls boost has no undo step here; only the resync below runs for it.
            if (type == BoostType.FiveBall)
            {
            }
            else if (type == BoostType.ColorBallBoost)
            {
                transform.Find("Count/ColorBallBoost").gameObject.SetActive(true);
                // The count is read, reduced by one and written back under the same key.
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) - 1);
                InitScript.Instance.AddGems(14);
                checkColorBall = false;
            }
            else if (type == BoostType.FireBallBoost)
            {
                transform.Find("Count/FireBallBoost").gameObject.SetActive(true);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) - 1);
                InitScript.Instance.AddGems(15);
                checkFireBall = false;
            }
            else if (type == BoostType.RainbowBallBoost)
            {
                transform.Find("Count/RainboowBallBoost").gameObject.SetActive(true);
                PlayerPrefs.SetInt("" + BoostType.RainbowBallBoost, PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost) - 1);
                InitScript.Instance.AddGems(15);
                checkRainbowBall = false;
            }
            else if (type == BoostType.AimBoost)
            {
                // The icon named AimBoost is found by name, so these are its overlays whichever
                // icon runs this. GameObject.Find returns only active objects, so if that icon is
                // inactive this throws a NullReferenceException.
                GameObject.Find("AimBoost").GetComponent<BoostIcon>().checkaim.SetActive(false);
                GameObject.Find("AimBoost").GetComponent<BoostIcon>().selectedAim.SetActive(false);
                BoostVariables.resetAim();
            }
            else if (type == BoostType.ExtraSwitchBallsBoost)
            {
                GameObject.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().checkswitch.SetActive(false);
                GameObject.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().selectedSwap.SetActive(false);
                BoostVariables.resetChange();
            }
        }
        else if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
        {
            if (type == BoostType.FiveBall)
            {
            }
            else if (type == BoostType.ColorBallBoost)
            {
                transform.Find("Count/ColorBallBoost").gameObject.SetActive(true);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) - 1);
                InitScript.Instance.AddGems(20);
                checkColorBall = false;
            }
            else if (type == BoostType.FireBallBoost)
            {
                transform.Find("Count/FireBallBoost").gameObject.SetActive(true);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) - 1);
                InitScript.Instance.AddGems(10);
                checkFireBall = false;
            }
            else if (type == BoostType.RainbowBallBoost)
            {
                transform.Find("Count/RainbowBallBoost").gameObject.SetActive(true);
                PlayerPrefs.SetInt("" + BoostType.RainbowBallBoost, PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost) - 1);
                InitScript.Instance.AddGems(20);
                checkRainbowBall = false;
            }
            else if (type == BoostType.AimBoost)
            {
                GameObject.Find("AimBoost").GetComponent<BoostIcon>().checkaim.SetActive(false);
                GameObject.Find("AimBoost").GetComponent<BoostIcon>().selectedAim.SetActive(false);
                BoostVariables.resetAim();
            }
            else if (type == BoostType.ExtraSwitchBallsBoost)
            {
                GameObject.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().checkswitch.SetActive(false);
                GameObject.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().selectedSwap.SetActive(false);
                BoostVariables.resetChange();
            }
        }

        // Resync, then redraw from the new counts.
        InitScript.Instance.FiveBallsBoost = PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost);
        InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt("" + BoostType.ColorBallBoost);
        InitScript.Instance.FireBallBoost = PlayerPrefs.GetInt("" + BoostType.FireBallBoost);
        InitScript.Instance.RainbowBallBoost = PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost);
        BoostCountText();
    }

    /// <summary>
    /// Redraws from PlayerPrefs rather than from fields, so the result matches the stored counts
    /// after any change. The first part updates only this icon, chosen by name. In the game scene
    /// it also updates the ColorBallBoost and FireBallBoost icons under Canvas, whichever icon
    /// calls it.
    /// </summary>
    public void BoostCountText()
    {
        if (this.gameObject.name == "5BallsBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost) > 0)
            {
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Image").gameObject.SetActive(true);
            }
        }

        if (this.gameObject.name == "ColorBallBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) > 0)
            {
                transform.Find("Count").gameObject.SetActive(true);
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Count").gameObject.SetActive(false);
                transform.Find("Image").gameObject.SetActive(true);
            }
        }

        if (this.gameObject.name == "FireBallBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.FireBallBoost) > 0)
            {
                transform.Find("Count").gameObject.SetActive(true);
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Count").gameObject.SetActive(false);
                transform.Find("Image").gameObject.SetActive(true);
            }
        }

        if (this.gameObject.name == "RainbowBallBoost")
        {
            if (PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost) > 0)
            {
                transform.Find("Count").gameObject.SetActive(true);
                transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Count").gameObject.SetActive(false);
                transform.Find("Image").gameObject.SetActive(true);
            }
        }

        // Needs an active object named Canvas with children ColorBallBoost and FireBallBoost, each
        // holding Count and Image; if any is missing, a NullReferenceException is thrown.
        if (SceneManager.GetActiveScene().name == "game")
        {
            if (PlayerPrefs.GetInt("" + BoostType.FiveBallsBoost) > 0)
            {
            }

            if (PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) > 0)
            {
                GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Count").gameObject.SetActive(true);
                GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Count").gameObject.SetActive(false);
                GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Image").gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("" + BoostType.FireBallBoost) > 0)
            {
                GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Count").gameObject.SetActive(true);
                GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Count").gameObject.SetActive(false);
                GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Image").gameObject.SetActive(true);
            }
        }
    }

    public void LockBoost()
    {
    }

    public void UnLockBoost()
    {
    }

    /// <summary>
    /// Checks only the Lock child's own active flag and ignores whether its parents are active.
    /// </summary>
    bool IsLocked()
    {
        return transform.Find("Lock").gameObject.activeSelf;
    }

    /// <summary>
    /// Parses the displayed count; non-numeric text, such as an empty field, throws a
    /// FormatException.
    /// </summary>
    int BoostCount()
    {
        return int.Parse(boostCount.text);
    }

    /// <summary>
    /// Plays the button sound and passes the type to the BoostShopMap on Canvas/BoostShopSingle,
    /// whose SetBoost activates the panel itself. Transform.Find also finds inactive children, so
    /// the panel may start hidden, but Canvas must be active.
    /// </summary>
    public void OpenBoostShop(BoostType boosType)
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        GameObject.Find("Canvas").transform.Find("BoostShopSingle").gameObject.GetComponent<BoostShopMap>().SetBoost(boosType);
    }

    void ShowPlus(bool show)
    {
    }
}
