/*
 * Shows a purchase panel for one booster type and passes the chosen purchase on to
 * AnimationManager. SetBoost must run first: it records the booster type, fills the panel's texts,
 * icons and prices, chooses which buy buttons appear, and activates the panel. BuyBoost then maps
 * the pressed button to a quantity and price using that stored type. While the panel is active the
 * game is held in the Pause state. A helper also reports a Facebook app event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lean;
using Facebook.Unity;

public class BoostShop : MonoBehaviour {

	/// <summary>
	/// icons and smallicons are indexed by the BoostType value cast to int, so their order must
	/// follow the enum's order.
	/// </summary>
	public Sprite[] icons;
	public Sprite[] smallicons;
	/// <summary>
	/// Quantity labels for the three tiers, each shown as "+ n =" beside its price.
	/// </summary>
	public string[] counts;
	/// <summary>
	/// Per-tier prices, indexed 0 to 2, for ExtraTurnsBoost here, then ColorBallBoost,
	/// FireBallBoost and RainbowBallBoost in prices2 to prices4.
	/// </summary>
	public int[] prices;
	public int[] prices2;
	public int[] prices3;
	public int[] prices4;

	public Image icon;
	public Image smallicon;
	public Image smallicon2;
	public Image smallicon3;

	public Text description;
	public Text price;
	public Text price2;
	public Text price3;

	public Text counttext;
	public Text counttext2;
	public Text counttext3;
	public Text head;
	public int count;
	public int pricesboost;

	public GameObject[] buttons;
	public GameObject Image;

	/// <summary>
	/// Set by SetBoost and read by BuyBoost to choose the price array.
	/// </summary>
	BoostType boostType;

    void Start()
    {

    }

    
    void Update()
    {
        // Reasserts Pause on every frame while this component is enabled, so gameplay stays paused
        // while the shop panel is shown.
        GamePlay.Instance.GameStatus = GameState.Pause;
    }

	public void SetBoost(BoostType _boostType)
	{ 
		switch (_boostType) {

			case BoostType.ExtraTurnsBoost:
			description.text = Lean.LeanLocalization.GetTranslationText("Use this booster to add extra moves!");
			break;

			case BoostType.ColorBallBoost:
			description.text = Lean.LeanLocalization.GetTranslationText("The Venn-Bubble will be helpful to you!");
			break;

			case BoostType.FireBallBoost:
			description.text = Lean.LeanLocalization.GetTranslationText("Use the Lava Bubble and see how your work become easier.");
			break;

			case BoostType.RainbowBallBoost:
			description.text = Lean.LeanLocalization.GetTranslationText("The Rainbow Bubble bursts all the bubbles in its domain.");
			break;

		}

       
		GamePlay.Instance.GameStatus = GameState.Pause;
		this.boostType = _boostType;
 
		gameObject.SetActive(true);

		icon.sprite = icons[(int)_boostType];
		smallicon.sprite = smallicons[(int)_boostType];
		smallicon2.sprite = smallicons[(int)_boostType];
		smallicon3.sprite = smallicons[(int)_boostType];


		// ExtraTurnsBoost shows only the fourth button in a shorter panel, 620 high. The other
		// types show the three tier buttons with their prices in a panel 740 high.
		if (_boostType == BoostType.ExtraTurnsBoost) {
			buttons[0].gameObject.SetActive (false);
			buttons[1].gameObject.SetActive (false);
			buttons[2].gameObject.SetActive(false);
            buttons[3].gameObject.SetActive (true);
			// The heading is chosen from the GameLanguage string. Any other language, or a missing
			// one, leaves the heading as it was.
			switch (PlayerPrefs.GetString("GameLanguage")) {
		case "Turkish":
				head.text = "+5 KABARCIK";
				break;

			case "French":
				head.text = "+5 BALLESS";
				break;

			case "Spanish":
				head.text = "+5 BURBUJAS";
				break;

			case "Japanese":
				head.text = "+5 ボール";
				break;

			case "Portuguese":
				head.text = "+5 bolas";
				break;
			
			case "Chinese":
				head.text = "+5球";
				break;

			case "Korean":
				head.text = "+5 버블";
				break;

			case "English":
				head.text = "+5 BUBBLES";
				break;
								
			default:
				break;
		}

			Image.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 620);
		} else if (_boostType == BoostType.ColorBallBoost) {
			buttons[0].gameObject.SetActive (true);
			buttons[1].gameObject.SetActive (true);
			buttons[2].gameObject.SetActive(true);
			buttons[3].gameObject.SetActive (false);
			head.text = LeanLocalization.GetTranslationText("Venn Bubble");
			price.text = "" + prices2[0];
			price2.text = "" + prices2[1];
			price3.text = "" + prices2[2];
			Image.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 740);
		} else if (_boostType == BoostType.FireBallBoost) {
			buttons[0].gameObject.SetActive (true);
			buttons[1].gameObject.SetActive (true);
			buttons[2].gameObject.SetActive(true);
			buttons[3].gameObject.SetActive (false);
			head.text = LeanLocalization.GetTranslationText("Lava Bubble");
			price.text = "" + prices3[0];
			price2.text = "" + prices3[1];
			price3.text = "" + prices3[2];
			Image.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 740);

		} else if (_boostType == BoostType.RainbowBallBoost) {
			buttons[0].gameObject.SetActive (true);
			buttons[1].gameObject.SetActive (true);
			buttons[2].gameObject.SetActive(true);
			buttons[3].gameObject.SetActive (false);
			head.text = LeanLocalization.GetTranslationText("Rainbow Bubble");
			price.text = "" + prices4[0];
			price2.text = "" + prices4[1];
			price3.text = "" + prices4[2];
			Image.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 740);
		}

		// These labels are set for every type, including ExtraTurnsBoost, whose tier buttons are
		// hidden.
		counttext.text = "+ "+counts[0] + " =";
		counttext2.text = "+ "+counts[1] + " =";
		counttext3.text = "+ "+counts[2] + " =";
	}

	public void BuyBoost(GameObject button)
	{
		// The button's object name picks the tier: BuyBoost gives 3 units at index 0, BuyBoost2
		// gives 6 at index 1, and BuyBoost3 gives 12 at index 2. For example, ColorBallBoost
		// bought through BuyBoost2 sends count 6 and prices2[1].
		if(button.name == "BuyBoost")
		{
			count = 3;
			if (boostType == BoostType.ExtraTurnsBoost) {
				pricesboost = prices[0];
			} else if (boostType == BoostType.ColorBallBoost) {
				pricesboost = prices2[0];
			} else if (boostType == BoostType.FireBallBoost) {
				pricesboost = prices3[0];
			} else if (boostType == BoostType.RainbowBallBoost) {
				pricesboost = prices4[0];
			}
		}
		else if(button.name == "BuyBoost2")
		{
			count = 6;
			if (boostType == BoostType.ExtraTurnsBoost) {
				pricesboost = prices[1];
			} else if (boostType == BoostType.ColorBallBoost) {
				pricesboost = prices2[1];
			} else if (boostType == BoostType.FireBallBoost) {
				pricesboost = prices3[1];
			} else if (boostType == BoostType.RainbowBallBoost) {
				pricesboost = prices4[1];
			}
		}
		else if(button.name == "BuyBoost3")
		{
			count = 12;
			if (boostType == BoostType.ExtraTurnsBoost) {
				pricesboost = prices[2];
			} else if (boostType == BoostType.ColorBallBoost) {
				pricesboost = prices2[2];
			} else if (boostType == BoostType.FireBallBoost) {
				pricesboost = prices3[2];
			} else if (boostType == BoostType.RainbowBallBoost) {
				pricesboost = prices4[2];
			}
		}
        else if (button.name == "BuyBoost5Ball")
        {
            // This option always sends a quantity of 1 at price 35, whatever the booster type.
            count = 1;
            pricesboost = 35;
        }
		// Because count and pricesboost are fields, any other button name sends the values left
		// from the previous call.
		GetComponent<AnimationManager>().BuyBoost(boostType, pricesboost, count);
        Debug.Log("Buy booster");
    }

    public void LogSINKEvent(string label, int game_Index, int level_Index, int value, double valToSum)
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Label"] = label;
        tutParams["Game_Index"] = game_Index;
        tutParams["Level_Index"] = level_Index;
        tutParams["Value"] = value;

        // valToSum is narrowed to float for the event value. The label and indices travel as
        // parameters under the event name SINK.
        FB.LogAppEvent("SINK", (float)valToSum, tutParams);
    }

}
