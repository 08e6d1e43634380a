/*
 * Runs the single-boost purchase panel. SetBoost must be called first: it fills in the localized
 * header and description, stores the type, activates the panel and sets the icon and price text.
 * BuyBoost then uses the stored type, picks the price again and passes the type, price and next
 * count to AnimationManager before hiding the panel. Aim types use index 0 of the icon and price
 * arrays, and switch types use index 1. Prices come from pricesgame in the game scene and from
 * pricesmap in any scene other than menu and game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BoostShopMap : MonoBehaviour
{
    /// <summary>
    /// Index 0 serves AimBoost and BoosterAim, and index 1 serves ExtraSwitchBallsBoost and
    /// BoosterChanger, so each array needs at least two entries.
    /// </summary>
    public Sprite[] icons;
    public int[] pricesmap;
    public int[] pricesgame;
    public Image icon;
    public Text description;
    public Text header;
    /// <summary>
    /// Price label under BoostShopSingle/Image/BuyBoost, looked up again on every SetBoost.
    /// </summary>
    Text price;

    BoostType boostType;
    /// <summary>
    /// Price chosen by the last BuyBoost. In the menu scene no branch sets it, so it keeps its
    /// earlier value.
    /// </summary>
    public int pricesboost;

    /// <summary>
    /// The stored count plus one, passed to AnimationManager.
    /// </summary>
    public int count = 1;

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// The first switch picks the text by type, looking up the English phrase through
    /// LeanLocalization. Other types leave the text from the previous call unchanged.
    /// </summary>
    public void SetBoost(BoostType _boostType)
    {
        switch (_boostType)
        {
            case BoostType.AimBoost:
                description.text = Lean.LeanLocalization.GetTranslationText("It helps you to aim the higher bubbles");
                header.text = Lean.LeanLocalization.GetTranslationText("EXACT AIM-LINE");
                break;
            case BoostType.ExtraSwitchBallsBoost:
                description.text = Lean.LeanLocalization.GetTranslationText("Swap three bubbles");
                header.text = Lean.LeanLocalization.GetTranslationText("EMMA'S TRILOGY");
                break;
            case BoostType.BoosterAim:
                description.text = Lean.LeanLocalization.GetTranslationText("It helps you to aim the higher bubbles");
                header.text = header.text = Lean.LeanLocalization.GetTranslationText("EXACT AIM-LINE");
                break;
            case BoostType.BoosterChanger:
                description.text = Lean.LeanLocalization.GetTranslationText("Swap three bubbles");
                header.text = Lean.LeanLocalization.GetTranslationText("EMMA'S TRILOGY");
                break;
            default:
                break;
        }

        // Stored for BuyBoost to use; the panel activates itself here, so callers need not.
        boostType = _boostType;
        gameObject.SetActive(true);
        // Absolute path from the active Canvas; a renamed or missing node throws a
        // NullReferenceException.
        price = GameObject.Find("Canvas").transform.Find("BoostShopSingle").transform.Find("Image").transform.Find("BuyBoost").transform
            .Find("Price").GetComponent<Text>();
        switch (_boostType)
        {
            case BoostType.FiveBall:
                break;
            case BoostType.AimBoost:
                icon.sprite = icons[0];
                // In the menu scene neither price branch runs, and the label keeps its last text.
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    price.text = "" + pricesmap[0];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    price.text = "" + pricesgame[0];
                }

                break;
            case BoostType.ExtraSwitchBallsBoost:
                icon.sprite = icons[1];

                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    price.text = "" + pricesmap[1];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    price.text = "" + pricesgame[1];
                }

                break;
            case BoostType.BoosterAim:
                icon.sprite = icons[0];

                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    price.text = "" + pricesmap[0];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    price.text = "" + pricesgame[0];
                }

                break;
            case BoostType.BoosterChanger:
                icon.sprite = icons[1];

                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    price.text = "" + pricesmap[1];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    price.text = "" + pricesgame[1];
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The count key is the enum name; for example, a stored AimBoost of 2 gives a count of 3. The
    /// panel closes at the end for every type, including FiveBall and unlisted types, which buy
    /// nothing.
    /// </summary>
    public void BuyBoost()
    {
        count = PlayerPrefs.GetInt("" + boostType) + 1;
        switch (boostType)
        {
            case BoostType.FiveBall:
                break;
            case BoostType.AimBoost:

                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    pricesboost = pricesmap[0];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    pricesboost = pricesgame[0];
                }

                // The AnimationManager on the same object carries out the purchase with these
                // values.
                GetComponent<AnimationManager>().BuyBoost(boostType, pricesboost, count);

                break;
            case BoostType.ExtraSwitchBallsBoost:
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    pricesboost = pricesmap[1];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    pricesboost = pricesgame[1];
                }

                GetComponent<AnimationManager>().BuyBoost(boostType, pricesboost, count);

                break;
            case BoostType.BoosterAim:

                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    pricesboost = pricesmap[0];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    pricesboost = pricesgame[0];
                }

                GetComponent<AnimationManager>().BuyBoost(boostType, pricesboost, count);

                break;
            case BoostType.BoosterChanger:
                if (SceneManager.GetActiveScene().name != "menu" && SceneManager.GetActiveScene().name != "game")
                {
                    pricesboost = pricesmap[1];
                }

                if (SceneManager.GetActiveScene().name == "game")
                {
                    pricesboost = pricesgame[1];
                }

                GetComponent<AnimationManager>().BuyBoost(boostType, pricesboost, count);

                break;
            default:
                break;
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends a Facebook app event named SINK with the four values as parameters and valToSum as the
    /// summed value. Narrowing valToSum from double to float can lose precision for very large or
    /// very precise values.
    /// </summary>
    public void LogSINKEvent(string label, int game_Index, int level_Index, int value, double valToSum)
    {
        var eventParam = new Dictionary<string, object>();
        eventParam["Label"] = label;
        eventParam["Game_Index"] = game_Index;
        eventParam["Level_Index"] = level_Index;
        eventParam["Value"] = value;
        Facebook.Unity.FB.LogAppEvent("SINK", (float?) valToSum, eventParam);
    }
}
