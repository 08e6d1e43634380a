/*
 * Shows a purchase panel for one boost and settles its purchase. SetBoost fills the icon, price,
 * header and description for the chosen Powerups value, picks either the paid buttons or the free
 * tutorial button, pauses the game and opens the panel. It must run before BuyBoost or
 * FreeBuyBoost, which read the stored powerups and the price label it finds. A purchase fills the
 * boost's colour meter, closes the panel and lets a paused game scene resume, while Update keeps
 * the game paused as long as the panel stays active.
 */
using UnityEngine;
using UnityEngine.UI;


public class PowerupsShop : MonoBehaviour {
	public Sprite[] boostIcons;
	public int[] boostPrices;
	public Image icon;
	public Text description;
	public Text header;
	Text price;
    public Image RedFillRect;
    public Image GreenFillRect;
    public Image BlueFillRect;
    public Image YellowFillRect;

    public GameObject BuyButton;
    public GameObject FreeButton;
    public GameObject CloseButton;
    Powerups powerups;




    /// <summary>
    /// Starts from the paid layout (Buy and Close shown, Free hidden), then switches to the free
    /// layout below if needed, so each call undoes whatever layout a previous call left.
    /// </summary>
    public void SetBoost(Powerups _powerups) 
	{
        if (!BuyButton.activeSelf)
        {
            BuyButton.SetActive(true);
        }
        if (FreeButton.activeSelf)
        {
            FreeButton.SetActive(false);

        }

        if (!CloseButton.activeSelf)
        {
            CloseButton.SetActive(true);

        }




        gameObject.tag = "UI";

        // If any of the four tutorial keys holds 2, the boost is offered for free with no Close
        // button, and the tag is cleared from "UI"; FreeBuyBoost later moves the matching key to
        // 3.
        if (PlayerPrefs.GetInt("VendaBuyTutorial") == 2 || PlayerPrefs.GetInt("GrowBuyTutorial") == 2 || PlayerPrefs.GetInt("FireBuyTutorial") == 2  || PlayerPrefs.GetInt("WaterBuyTutorial") == 2)
        {
            gameObject.tag = "Untagged";

            if (BuyButton.activeSelf)
            {
                BuyButton.SetActive(false);
             
            }
            if (!FreeButton.activeSelf)
            {
                FreeButton.SetActive(true);

            }
            if (CloseButton.activeSelf)
            {
                CloseButton.SetActive(false);

            }

        }



        GamePlay.Instance.GameStatus = GameState.Pause;

		powerups = _powerups;
		// The price label is looked up by its path under Canvas on every call; BuyBoost parses
		// this same label, so the number shown is the number of gems charged.
		price = GameObject.Find ("Canvas").transform.Find ("PowerupsShop").transform.Find ("Image").transform.Find ("BuyBoost").transform.Find ("Price").GetComponent<Text>();
		// Each case uses the same index into boostIcons and boostPrices, so both arrays must
		// follow the order Bomb, Line, LineBomb, V. A value outside these four leaves the previous
		// contents on screen.
		switch(powerups)
		{
		case Powerups.Bomb:
			icon.sprite = boostIcons[0];
			price.text = "" + boostPrices [0];
				header.text = Lean.LeanLocalization.GetTranslationText ("Potion");
				description.text =  Lean.LeanLocalization.GetTranslationText ("The Potion Bubble bursts all the bubbles in its domain.");
			break;
		case Powerups.Line:
			icon.sprite = boostIcons[1];
			price.text = "" + boostPrices [1];
				header.text = Lean.LeanLocalization.GetTranslationText ("Ivy");
				description.text =  Lean.LeanLocalization.GetTranslationText ("The Ivy Bubble bursts all the bubbles in its domain.");
			break;
		case Powerups.LineBomb:
			icon.sprite = boostIcons[2];
			price.text = "" + boostPrices [2];
				header.text = Lean.LeanLocalization.GetTranslationText ("Parallel Effect");
				description.text =  Lean.LeanLocalization.GetTranslationText ("The Parallel Burster bursts all the bubbles in its domain.");
			break;
		case Powerups.V:
			icon.sprite = boostIcons[3];
			price.text = "" + boostPrices [3];
				header.text = Lean.LeanLocalization.GetTranslationText ("V-Bubble");
				description.text =  Lean.LeanLocalization.GetTranslationText ("V-Bubble bursts the bubbles in a V-shaped way.");
			break;

		}
		gameObject.SetActive (true);
	}

	public void BuyBoost()
	{
		if (InitScriptName.InitScript.Gems >= System.Int32.Parse (price.text))
        {
		
            InitScriptName.InitScript.Instance.SpendGems(System.Int32.Parse(price.text));
		
			switch (powerups) {
			case Powerups.Bomb:
               RedFillRect.fillAmount = 1;
               // RewadLevels 0 logs a normal level with game index 0 and the OpenLevel key;
               // otherwise the rewarded game index is (RG_number + 1) / 2, so RG_number 5 gives 3,
               // logged with OpenLevel_reward.
               if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
              
                    LogSINKEvent("Booster_potion", 0, PlayerPrefs.GetInt("OpenLevel"), System.Int32.Parse(price.text), 1);
                }
                else
                {
              
                    int RewardedGameIndex = (PlayerPrefs.GetInt("RG_number") + 1) / 2;
                    LogSINKEvent("Booster_potion", RewardedGameIndex, PlayerPrefs.GetInt("OpenLevel_reward"), System.Int32.Parse(price.text), 1);
                }
                break;
			
			case Powerups.Line:
               GreenFillRect.fillAmount = 1;
               if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
               
                    LogSINKEvent("Booster_parallel", 0, PlayerPrefs.GetInt("OpenLevel"), System.Int32.Parse(price.text), 1);
                }
                else
                {
                   
                    int RewardedGameIndex = (PlayerPrefs.GetInt("RG_number") + 1) / 2;
                    LogSINKEvent("Booster_parallel", RewardedGameIndex, PlayerPrefs.GetInt("OpenLevel_reward"), System.Int32.Parse(price.text), 1);
                }
                break;
			
			case Powerups.LineBomb:
               BlueFillRect.fillAmount = 1;
               if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                  
                    LogSINKEvent("Booster_ivy", 0, PlayerPrefs.GetInt("OpenLevel"), System.Int32.Parse(price.text), 1);
                }
                else
                {
              
                    int RewardedGameIndex = (PlayerPrefs.GetInt("RG_number") + 1) / 2;
                    LogSINKEvent("Booster_ivy", RewardedGameIndex, PlayerPrefs.GetInt("OpenLevel_reward"), System.Int32.Parse(price.text), 1);
                }
                break;
			
			case Powerups.V:
               YellowFillRect.fillAmount = 1;
               if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                
                    LogSINKEvent("Booster_v", 0, PlayerPrefs.GetInt("OpenLevel"), System.Int32.Parse(price.text), 1);
                }
                else
                {
              
                    int RewardedGameIndex = (PlayerPrefs.GetInt("RG_number") + 1) / 2;
                    LogSINKEvent("Booster_v", RewardedGameIndex, PlayerPrefs.GetInt("OpenLevel_reward"), System.Int32.Parse(price.text), 1);
                }
                break;

            }
            // Deactivating the panel stops Update from forcing Pause; a paused game scene then
            // moves to WaitAfterClose2, while other scenes or states are left as they are.
            gameObject.SetActive (false);
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "game"&&GamePlay.Instance.GameStatus == GameState.Pause)
            {
				GamePlay.Instance.GameStatus = GameState.WaitAfterClose2;
			}
		} else
        {
			// With too few gems nothing is spent or logged, and the gems shop is opened while this
			// panel stays open.
			GameObject.Find ("Canvas").transform.Find ("GemsShop").gameObject.SetActive (true);
		}
	}


    /// <summary>
    /// Free tutorial path: fills the boost meter without charging gems and sets the matching
    /// tutorial key to 3 so it no longer triggers the free layout. Pairs are Bomb with
    /// FireBuyTutorial, Line with GrowBuyTutorial, LineBomb with WaterBuyTutorial and V with
    /// VendaBuyTutorial.
    /// </summary>
    public void FreeBuyBoost()
    {
       
        switch (powerups)
        {
            case Powerups.Bomb:
                RedFillRect.fillAmount = 1;
                PlayerPrefs.SetInt("FireBuyTutorial", 3);


                break;

            case Powerups.Line:
                GreenFillRect.fillAmount = 1;
                PlayerPrefs.SetInt("GrowBuyTutorial", 3);

                break;

            case Powerups.LineBomb:
                BlueFillRect.fillAmount = 1;
                PlayerPrefs.SetInt("WaterBuyTutorial", 3);

                break;

            case Powerups.V:
                YellowFillRect.fillAmount = 1;
                PlayerPrefs.SetInt("VendaBuyTutorial", 3);

                break;

        }
        gameObject.SetActive(false);
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "game" && GamePlay.Instance.GameStatus == GameState.Pause)
        {
            GamePlay.Instance.GameStatus = GameState.WaitAfterClose2;
        }



    }

    /// <summary>
    /// Re-applies Pause every frame while the panel is active, overriding any other change to the
    /// game state meanwhile.
    /// </summary>
    void Update()
    {
        if(gameObject.activeSelf && GamePlay.Instance.GameStatus != GameState.Pause)
             GamePlay.Instance.GameStatus = GameState.Pause;
    }

    /// <summary>
    /// Sends a Facebook "SINK" app event whose value to sum is valToSum (every call in this class
    /// passes 1), with the label, game and level indices and the gem price as parameters.
    /// </summary>
    public void LogSINKEvent(string label, int game_Index, int level_Index, int value, double valToSum)
    {
        var coinsBalance = new System.Collections.Generic.Dictionary<string, object>();
        coinsBalance["Label"] = label;
        coinsBalance["Game_Index"] = game_Index;
        coinsBalance["Level_Index"] = level_Index;
        coinsBalance["Value"] = value;



        Facebook.Unity.FB.LogAppEvent("SINK", (float)valToSum, coinsBalance);
    }
}
