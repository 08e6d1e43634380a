/*
 * Drives the three booster slots on the pre-level menu, with index 0 for rocket, 1 for ivy and 2
 * for lava. It keeps each slot's lock, check mark, plus sign, count label and buy popup in step
 * with the counts stored in PlayerPrefs. OnEnable unlocks the slots once lastOpenedLevel reaches
 * 22 and draws the counts, and Update reloads the counts every frame so the open* handlers see
 * current values. Tapping a slot selects an owned booster, opens its buy popup, or deselects it,
 * with a gem refund if it was bought. BuyBoost and FreeBuyBoost act on whichever popup is open,
 * raising the stored count and setting the *Sell flags that a later deselect reads, while the
 * *Active keys record the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;
using InitScriptName;


public class MenuPlayBoosters : MonoBehaviour {
	/// <summary>
	/// All eight arrays are indexed by slot (0 rocket, 1 ivy, 2 lava), and each needs at least
	/// three entries or the handlers throw IndexOutOfRangeException.
	/// </summary>
	public GameObject[] boosts;
	public GameObject[] locksBoosts;
	public GameObject[] checks;
	public GameObject[] plus;
	public GameObject[] boostCount;
	public GameObject[] buyBoostPop;
	public GameObject[] sellButton;
	public GameObject[] freeButton;

	public GameObject boostTutoPopup;

	/// <summary>
	/// Cached counts of owned boosters, reloaded from PlayerPrefs in OnEnable and again every
	/// Update.
	/// </summary>
	public int lavaNumber;
	public int ivyNumber;
	public int rocketNumber;

	/// <summary>
	/// Set to true by BuyBoost when a booster was paid for with gems, and no code in this class
	/// sets them back to false; a later deselect then refunds price and writes 0 to the stored
	/// count.
	/// </summary>
	public bool rocketSell;
	public bool ivySell;
	public bool lavaSell;

	/// <summary>
	/// Set by FreeBuyBoost; in the map scene a later tap on the selected slot returns early, so the
	/// free booster stays selected.
	/// </summary>
	public bool rocketFreeSell;
	public bool ivyFreeSell;
	public bool lavaFreeSell;

	/// <summary>
	/// Gem cost of one booster and the amount refunded on deselect, set to 30 on each enable.
	/// </summary>
	int price;
	void OnEnable()
	{
		price = 30;
		// Boosters stay locked until the highest opened level is at least 22; the tutorial popup
		// appears only once, because BoostTutorial is set to 1 before it is shown.
		if (PlayerPrefs.GetInt ("lastOpenedLevel") >= 22) {

			if (PlayerPrefs.GetInt ("BoostTutorial") == 0) {
				PlayerPrefs.SetInt("BoostTutorial",1);
				if (!boostTutoPopup.activeSelf) {
					boostTutoPopup.SetActive (true);
				}
			}
			locksBoosts [0].gameObject.SetActive (false);
			locksBoosts [1].gameObject.SetActive (false);
			locksBoosts [2].gameObject.SetActive (false);

			boosts [0].gameObject.SetActive (true);
			boosts [1].gameObject.SetActive (true);
			boosts [2].gameObject.SetActive (true);
		}


		// GetInt returns 0 for a missing key, so a fresh install shows the plus sign on every
		// slot.
		lavaNumber = PlayerPrefs.GetInt ("lavaBoost");
		ivyNumber = PlayerPrefs.GetInt ("ivyBoost");
		rocketNumber = PlayerPrefs.GetInt ("rocketBoost");

		// Negative stored counts are written back as 0, but the fields keep the negative value
		// until the next Update reloads them.
		if (lavaNumber < 0) {
			PlayerPrefs.SetInt ("lavaBoost",0);
		}

		if (ivyNumber < 0) {
			PlayerPrefs.SetInt ("ivyBoost",0);
		}

		if (rocketNumber < 0) {
			PlayerPrefs.SetInt ("rocketBoost",0);
		}

		// Each slot shows either its count label or the plus sign, never both; for example, a
		// stored rocketBoost of 2 hides the plus and shows "2".
		if (rocketNumber > 0) {
			plus [0].gameObject.SetActive (false);
			boostCount [0].gameObject.SetActive (true);
			boostCount [0].gameObject.GetComponent<Text> ().text = rocketNumber.ToString ();
		} else {
			plus [0].gameObject.SetActive (true);
			boostCount [0].gameObject.SetActive (false);
		}
			
		if (ivyNumber > 0) {
			plus [1].gameObject.SetActive (false);
			boostCount [1].gameObject.SetActive (true);
			boostCount [1].gameObject.GetComponent<Text> ().text = ivyNumber.ToString ();
		} else {
			plus [1].gameObject.SetActive (true);
			boostCount [1].gameObject.SetActive (false);
		}
		
		if (lavaNumber > 0) {
			plus [2].gameObject.SetActive (false);
			boostCount [2].gameObject.SetActive (true);
			boostCount [2].gameObject.GetComponent<Text> ().text = lavaNumber.ToString ();
		} else {
			plus [2].gameObject.SetActive (true);
			boostCount [2].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Toggles the rocket slot and does nothing while the ivy or lava buy popup is open. An
	/// unselected slot becomes selected if rocketNumber &gt; 0, otherwise the rocket buy popup
	/// opens. A selected slot is deselected; if the rocket was bought with gems, that also refunds
	/// price and sets the stored rocketBoost to 0.
	/// </summary>
	public void openRocket()
	{
		Debug.LogError ("openRocket");
		if(!buyBoostPop[1].gameObject.activeSelf &&	!buyBoostPop[2].gameObject.activeSelf)
		{
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);

			// Only the map scene runs the first-use free-button swap and the free-sell guard;
			// other scenes also switch off the other two buy popups.
			if (SceneManager.GetActiveScene ().name == "map" ) {
				//MenuPlayRocketTutorial
				if (PlayerPrefs.GetInt ("MenuPlayRocketTutorial") == 0) {
					if (sellButton [0].activeSelf) {
						sellButton [0].SetActive (false);
					}
					if (!freeButton [0].activeSelf) {
						freeButton [0].SetActive (true);
					}
				}

				if (!checks [0].gameObject.activeSelf) {


					// rocketNumber comes from the last Update; if it is negative, neither branch
					// runs and the tap only plays the sound.
					if (rocketNumber == 0) {
						Debug.LogError ("rocketNumber == 0");
						buyBoostPop [0].gameObject.SetActive (true);
						checks [0].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("RocketActive", 0);
					}
					else if (rocketNumber > 0) {
						Debug.LogError ("rocketNumber > 0");
						buyBoostPop [0].gameObject.SetActive (false);
						checks [0].gameObject.SetActive (true);
						PlayerPrefs.SetInt ("RocketActive", 1);
					}
				} else {

					//Sadece rocket free olarak alındıysa buranın ici çalışır.
					if (rocketFreeSell) {
						Debug.LogError ("rocketSell true");
						return;
					}

					if (rocketSell) {
						Debug.LogError ("rocketSell true");
						checks [0].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("RocketActive", 0);
						boostCount [0].gameObject.SetActive (false);
						plus [0].gameObject.SetActive (true);
						InitScript.Instance.AddGems (price);
						PlayerPrefs.SetInt ("rocketBoost", 0);

					} else {
						// Used when the booster came from stock rather than a purchase: only the
						// check and RocketActive are cleared, and the stored count is kept.
						Debug.LogError ("rocketSell false");
						Debug.Log ("Sadece count iadesi");
						checks [0].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("RocketActive", 0);
						boostCount [0].gameObject.SetActive (true);

					}
				}
			}
			else{

				if (!checks [0].gameObject.activeSelf) {


					if (rocketNumber == 0) {
						Debug.LogError ("rocketNumber == 0");
						buyBoostPop [0].gameObject.SetActive (true);
						buyBoostPop [1].gameObject.SetActive (false);
						buyBoostPop [2].gameObject.SetActive (false);
						checks [0].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("RocketActive", 0);
					}
					else if (rocketNumber > 0) {
						Debug.LogError ("rocketNumber > 0");
						buyBoostPop [0].gameObject.SetActive (false);
						checks [0].gameObject.SetActive (true);
						PlayerPrefs.SetInt ("RocketActive", 1);

						boostCount [0].gameObject.SetActive (true);
					}
				} else {
					// Outside the map scene rocketFreeSell is not read, so a free rocket can be
					// deselected here; with rocketSell false, it takes the count-only path.
					if (rocketSell) {
						Debug.LogError ("Para iadesi");
						checks [0].gameObject.SetActive (false);
						buyBoostPop [0].gameObject.SetActive (false);
						buyBoostPop [1].gameObject.SetActive (false);
						buyBoostPop [2].gameObject.SetActive (false);

						PlayerPrefs.SetInt ("RocketActive", 0);
						boostCount [0].gameObject.SetActive (false);
						plus [0].gameObject.SetActive (true);
						InitScript.Instance.AddGems (price);
						PlayerPrefs.SetInt ("rocketBoost", 0);
					} else {
						Debug.LogError ("Sadece count iadesi");
						checks [0].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("RocketActive", 0);
						boostCount [0].gameObject.SetActive (true);
					}
				}
			}
		}

	}

	/// <summary>
	/// Same flow as openRocket for slot 1, guarded against the rocket and lava popups, using
	/// IvyActive, ivyBoost, ivySell and ivyFreeSell.
	/// </summary>
	public void openIvy()
	{
		Debug.LogError ("openIvy");
		if(!buyBoostPop[0].gameObject.activeSelf &&	!buyBoostPop[2].gameObject.activeSelf)
		{
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);

			if (SceneManager.GetActiveScene ().name == "map") {

				//MenuPlayIvyTutorial
				if (PlayerPrefs.GetInt ("MenuPlayIvyTutorial") == 0) {
					if (sellButton [1].activeSelf) {
						sellButton [1].SetActive (false);
					}
					if (!freeButton [1].activeSelf) {
						freeButton [1].SetActive (true);
					}
				}



				if (!checks [1].gameObject.activeSelf) {


					if (ivyNumber == 0) {
						buyBoostPop [1].gameObject.SetActive (true);
						checks [1].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("IvyActive", 0);
					} else if (ivyNumber > 0) {
						buyBoostPop [1].gameObject.SetActive (false);
						checks [1].gameObject.SetActive (true);
						PlayerPrefs.SetInt ("IvyActive", 1);
					}
				} else {
					//Sadece ivy free olarak alındıysa buranın ici çalışır.
					if (ivyFreeSell) {
						Debug.Log ("ivyFreeSell true");
						return;
					}

					if (ivySell) {
						Debug.Log ("Para iadesi");
						checks [1].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("IvyActive", 0);
						plus [1].gameObject.SetActive (true);
						boostCount [1].gameObject.SetActive (false);
						InitScript.Instance.AddGems (price);
						PlayerPrefs.SetInt ("ivyBoost", 0);

					} else {
						Debug.Log ("Sadece count iadesi");
						checks [1].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("IvyActive", 0);
						boostCount [1].gameObject.SetActive (true);

					}
				}
			}
			else{

				if (!checks [1].gameObject.activeSelf) {


					if (ivyNumber == 0) {
						buyBoostPop [0].gameObject.SetActive (false);
						buyBoostPop [1].gameObject.SetActive (true);
						buyBoostPop [2].gameObject.SetActive (false);
						checks [1].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("IvyActive", 0);
					}
					else if (ivyNumber > 0) {
						buyBoostPop [1].gameObject.SetActive (false);
						checks [1].gameObject.SetActive (true);
						PlayerPrefs.SetInt ("IvyActive", 1);

						boostCount [1].gameObject.SetActive (true);
					}
				} else {
					if (ivySell) {
						Debug.Log ("Para iadesi");

						checks [1].gameObject.SetActive (false);
						buyBoostPop [0].gameObject.SetActive (false);
						buyBoostPop [1].gameObject.SetActive (false);
						buyBoostPop [2].gameObject.SetActive (false);

						PlayerPrefs.SetInt ("IvyActive", 0);
						boostCount [1].gameObject.SetActive (false);
						plus [1].gameObject.SetActive (true);
						InitScript.Instance.AddGems (price);
						PlayerPrefs.SetInt ("ivyBoost", 0);
					} else {
						Debug.Log ("Sadece count iadesi");
						checks [1].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("IvyActive", 0);
						boostCount [1].gameObject.SetActive (true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Same flow as openRocket for slot 2, guarded against the rocket and ivy popups, using
	/// LavaActive, lavaBoost, lavaSell and lavaFreeSell.
	/// </summary>
	public void openLava()
	{
		Debug.LogError ("openLava");
		if(!buyBoostPop[0].gameObject.activeSelf &&	!buyBoostPop[1].gameObject.activeSelf)
		{
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);

			if (SceneManager.GetActiveScene ().name == "map") {

				//MenuPlayLavaTutorial
				if (PlayerPrefs.GetInt ("MenuPlayLavaTutorial") == 0) {
					if (sellButton [2].activeSelf) {
						sellButton [2].SetActive (false);
					}
					if (!freeButton [2].activeSelf) {
						freeButton [2].SetActive (true);
					}
				}



				if (!checks [2].gameObject.activeSelf) {


					if (lavaNumber == 0) {
						buyBoostPop [2].gameObject.SetActive (true);
						checks [2].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("LavaActive", 0);
					}
					else if (lavaNumber > 0) {
						buyBoostPop [2].gameObject.SetActive (false);
						checks [2].gameObject.SetActive (true);
						PlayerPrefs.SetInt ("LavaActive", 1);
					}
				} else {
					//Sadece lava free olarak alındıysa buranın ici çalışır.
					if (lavaFreeSell) {
						Debug.Log ("lavaFreeSell true");
						return;
					}

					if (lavaSell) {
						Debug.Log ("Para iadesi");
						checks [2].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("LavaActive", 0);
						boostCount [2].gameObject.SetActive (false);
						plus [2].gameObject.SetActive (true);
						InitScript.Instance.AddGems (price);
						PlayerPrefs.SetInt ("lavaBoost", 0);

					} else {
						Debug.Log ("Sadece count iadesi");
						checks [2].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("LavaActive", 0);
						boostCount [2].gameObject.SetActive (true);

					}
				}
			}
			else{

				if (!checks [2].gameObject.activeSelf) {


					if (lavaNumber == 0) {
						buyBoostPop [0].gameObject.SetActive (false);
						buyBoostPop [1].gameObject.SetActive (false);
						buyBoostPop [2].gameObject.SetActive (true);
						checks [2].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("LavaActive", 0);
					}
					else if (lavaNumber > 0) {
						buyBoostPop [2].gameObject.SetActive (false);
						checks [2].gameObject.SetActive (true);
						PlayerPrefs.SetInt ("LavaActive", 1);

						boostCount [2].gameObject.SetActive (true);
					}
				} else {
					if (lavaSell) {
						Debug.Log ("Para iadesi");

						checks [2].gameObject.SetActive (false);
						buyBoostPop [0].gameObject.SetActive (false);
						buyBoostPop [1].gameObject.SetActive (false);
						buyBoostPop [2].gameObject.SetActive (false);

						PlayerPrefs.SetInt ("LavaActive", 0);
						boostCount [2].gameObject.SetActive (false);
						plus [2].gameObject.SetActive (true);
						InitScript.Instance.AddGems (price);
						PlayerPrefs.SetInt ("lavaBoost", 0);
					} else {
						Debug.Log ("Sadece count iadesi");
						checks [2].gameObject.SetActive (false);
						PlayerPrefs.SetInt ("LavaActive", 0);
						boostCount [2].gameObject.SetActive (true);
					}
				}
			}
		}
	}



	/// <summary>
	/// Closes only the first active buy popup in slot order; the open* guards only ever open one
	/// popup at a time.
	/// </summary>
	public void ClosePop() {
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.close);
		if (buyBoostPop [0].gameObject.activeSelf == true) {
			buyBoostPop [0].gameObject.SetActive (false);
		}else if (buyBoostPop [1].gameObject.activeSelf == true) {
			buyBoostPop [1].gameObject.SetActive (false);
		}else if (buyBoostPop [2].gameObject.activeSelf == true) {
			buyBoostPop [2].gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Buys the booster for whichever popup is open. With at least price gems (for example 45 ≥
	/// 30), it spends 30, adds one to the stored count, selects the slot and sets its Sell flag.
	/// Otherwise it opens GemsShop and leaves the popup open. The three slots are checked by
	/// separate ifs in order.
	/// </summary>
	public void BuyBoost() {

		if (buyBoostPop [0].gameObject.activeSelf == true) {
			if (InitScript.Gems >= price) {
				
				rocketSell = true;
				buyBoostPop [0].gameObject.SetActive (false);
				checks [0].gameObject.SetActive (true);
				PlayerPrefs.SetInt ("RocketActive", 1);
				plus [0].gameObject.SetActive (false);

				InitScript.Instance.SpendGems (price);
				PlayerPrefs.SetInt ("rocketBoost", PlayerPrefs.GetInt ("rocketBoost")  + 1);
				// Normal levels report game index 0 with OpenLevel. Reward levels report
				// (RG_number + 1) / 2 with integer division, so RG_number 5 gives 3, together with
				// OpenLevel_reward.
				if (PlayerPrefs.GetInt ("RewadLevels") == 0) {
					LogSINKEvent ("Booster_BubbleRocket", 0, PlayerPrefs.GetInt ("OpenLevel"), price, 1);
				} else {
					int rewardGameIndex = (PlayerPrefs.GetInt ("RG_number") + 1) / 2;
					LogSINKEvent ("Booster_BubbleRocket", rewardGameIndex, PlayerPrefs.GetInt ("OpenLevel_reward"), price, 1);
				}



			}
			else {
				// GameObject.Find only returns an active Canvas, while Transform.Find also reaches
				// an inactive child such as GemsShop.
				GameObject.Find ("Canvas").transform.Find ("GemsShop").gameObject.SetActive (true);
			}
		}
		if (buyBoostPop [1].gameObject.activeSelf == true) {
			if (InitScript.Gems >= price) {
				ivySell = true;
				buyBoostPop [1].gameObject.SetActive (false);
				checks [1].gameObject.SetActive (true);
				PlayerPrefs.SetInt ("IvyActive", 1);
				plus [1].gameObject.SetActive (false);

				InitScript.Instance.SpendGems (price);
				PlayerPrefs.SetInt ("ivyBoost", PlayerPrefs.GetInt ("ivyBoost")  + 1);

				if (PlayerPrefs.GetInt ("RewadLevels") == 0) {
					LogSINKEvent ("Booster_BubbleIvy", 0, PlayerPrefs.GetInt ("OpenLevel"), price, 1);
				} else {
					int rewardGameIndex = (PlayerPrefs.GetInt ("RG_number") + 1) / 2;
					LogSINKEvent ("Booster_BubbleIvy", rewardGameIndex, PlayerPrefs.GetInt ("OpenLevel_reward"), price, 1);
				}
			}
			else {
				GameObject.Find ("Canvas").transform.Find ("GemsShop").gameObject.SetActive (true);
			}
		}
		if (buyBoostPop [2].gameObject.activeSelf == true) {
			if (InitScript.Gems >= price) {
				lavaSell = true;
				buyBoostPop [2].gameObject.SetActive (false);
				checks [2].gameObject.SetActive (true);
				PlayerPrefs.SetInt ("LavaActive", 1);
				plus [2].gameObject.SetActive (false);
				InitScript.Instance.SpendGems (price);
				PlayerPrefs.SetInt ("lavaBoost", PlayerPrefs.GetInt ("lavaBoost")  + 1);
				if (PlayerPrefs.GetInt ("RewadLevels") == 0) {
					LogSINKEvent ("Booster_BubbleLava", 0, PlayerPrefs.GetInt ("OpenLevel"), price, 1);
				} else {
					int rewardGameIndex = (PlayerPrefs.GetInt ("RG_number") + 1) / 2;
					LogSINKEvent ("Booster_BubbleLava", rewardGameIndex, PlayerPrefs.GetInt ("OpenLevel_reward"), price, 1);
				}
			}
			else {
				GameObject.Find ("Canvas").transform.Find ("GemsShop").gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Grants one booster for the open popup without spending gems or logging an event. It also
	/// sets that slot's tutorial key to 1, so the open* handlers stop swapping in the free button.
	/// </summary>
	public void FreeBuyBoost() {
		
		if (buyBoostPop [0].gameObject.activeSelf == true) {
			
			rocketFreeSell = true;
			buyBoostPop [0].gameObject.SetActive (false);
			checks [0].gameObject.SetActive (true);
			PlayerPrefs.SetInt ("RocketActive", 1);
			plus [0].gameObject.SetActive (false);

			PlayerPrefs.SetInt ("rocketBoost", PlayerPrefs.GetInt ("rocketBoost") + 1);
			PlayerPrefs.SetInt ("MenuPlayRocketTutorial", 1);
		}
		if (buyBoostPop [1].gameObject.activeSelf == true) {
			
			ivyFreeSell = true;
			buyBoostPop [1].gameObject.SetActive (false);
			checks [1].gameObject.SetActive (true);
			PlayerPrefs.SetInt ("IvyActive", 1);
			plus [1].gameObject.SetActive (false);

			PlayerPrefs.SetInt ("ivyBoost", PlayerPrefs.GetInt ("ivyBoost") + 1);
			PlayerPrefs.SetInt ("MenuPlayIvyTutorial", 1);
		}
		if (buyBoostPop [2].gameObject.activeSelf == true) {
			
			lavaFreeSell = true;
			buyBoostPop [2].gameObject.SetActive (false);
			checks [2].gameObject.SetActive (true);
			PlayerPrefs.SetInt ("LavaActive", 1);
			plus [2].gameObject.SetActive (false);

			PlayerPrefs.SetInt ("lavaBoost", PlayerPrefs.GetInt ("lavaBoost") + 1);
			PlayerPrefs.SetInt ("MenuPlayLavaTutorial", 1);
		}
	}
	/// <summary>
	/// Reloading every frame means purchases and refunds written to PlayerPrefs reach the fields
	/// that the open* handlers compare against 0.
	/// </summary>
	void Update()
	{
		lavaNumber = PlayerPrefs.GetInt ("lavaBoost");
		ivyNumber = PlayerPrefs.GetInt ("ivyBoost");
		rocketNumber = PlayerPrefs.GetInt ("rocketBoost");
	}

	/// <summary>
	/// Sends a Facebook app event named SINK whose value-to-sum is valToSum, which is 1 for every
	/// purchase here, with the label, game index, level index and gem value as parameters.
	/// </summary>
	public void LogSINKEvent(string label, int game_Index, int level_Index, int value, double valToSum)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["Label"] = label;
		parameters["Game_Index"] = game_Index;
		parameters["Level_Index"] = level_Index;
		parameters["Value"] = value;

		FB.LogAppEvent("SINK", (float?)valToSum, parameters);
	}

}
