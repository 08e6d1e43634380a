/*
 * Runs a game-over menu where the player picks up to three boosts (rocket, ivy, lava) for the next
 * try, using counts stored in PlayerPrefs and gem purchases. OnEnable clears the per-opening
 * purchase flags, unlocks the boost buttons past a level threshold, and shows either a stored
 * count or a plus icon for each boost. Each open toggle selects an owned boost, opens its buy
 * popup when none is owned, or deselects it, refunding gems only for a purchase made during this
 * opening. BuyBoost spends gems through InitScript and raises the stored count. Update rereads the
 * counts every frame and keeps the lives panels matched to the unlimited-lives state.
 */
using InitScriptName;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class menugameoverselectbooster : MonoBehaviour {

	/// <summary>
	/// All six arrays use index 0 for rocket, 1 for ivy and 2 for lava, and each needs at least
	/// three entries or the fixed indices throw.
	/// </summary>
	public GameObject[] boosts;
	public GameObject[] locksBoosts;
	public GameObject[] checks;
	public GameObject[] plus;
	public GameObject[] boostCount;
	public GameObject[] buyBoostPop;

	/// <summary>
	/// Mirrors of the stored counts, reread in OnEnable and on every Update, so a write by BuyBoost
	/// shows up here on the next frame.
	/// </summary>
	public int lavaNumber, ivyNumber, rocketNumber;
	/// <summary>
	/// Set by BuyBoost and cleared in OnEnable; they route a deselect tap to the refund branch.
	/// </summary>
	public bool rocketSell, ivySell, lavaSell;
	int price;

	public Text UnlimitedTimer;

	private void OnEnable()
	{
        // A value of 0 shows the Lifes panel and 1 shows the unlimited panel; any other value
        // leaves both panels as they are.
        switch (InitScript.Instance.LifesUnlimited)
        {
			case 0://normal
				GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Lifes").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("LifesUnlimited").gameObject.SetActive(false);
				break;
			case 1://limitsiz
				GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Lifes").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("LifesUnlimited").gameObject.SetActive(true);
				break;
		}

		// One price is used for every boost, both to buy and to refund; only a boost bought in
		// this opening is refunded.
		price = 30;
		// A boost bought in an earlier opening counts as owned stock here, so deselecting it gives
		// no refund.
		rocketSell = ivySell = lavaSell = false;

		// GetInt returns 0 for a missing key, so a new player keeps the boosts locked.
		int lastlevel = PlayerPrefs.GetInt("lastOpenedLevel");

		// This only unlocks; at level 17 or below, the locks keep whatever state the scene gave
		// them.
		if (lastlevel > 17)
		{
			locksBoosts[0].gameObject.SetActive(false);
			locksBoosts[1].gameObject.SetActive(false);
			locksBoosts[2].gameObject.SetActive(false);
			boosts[0].gameObject.SetActive(true);
			boosts[1].gameObject.SetActive(true);
			boosts[2].gameObject.SetActive(true);
		}


		lavaNumber = PlayerPrefs.GetInt("lavaBoost");
		ivyNumber = PlayerPrefs.GetInt("ivyBoost");
		rocketNumber = PlayerPrefs.GetInt("rocketBoost");

		// Only PlayerPrefs is reset here; the field keeps the negative value until Update rereads
		// it, and a negative count matches neither branch in the open toggles.
		if(lavaNumber < 0)
        {
			PlayerPrefs.SetInt("lavaBoost", 0);
        }

		if (ivyNumber < 0)
		{
			PlayerPrefs.SetInt("ivyBoost", 0);
		}
		if (rocketNumber < 0)
		{
			PlayerPrefs.SetInt("rocketBoost", 0);
		}



		// A count above zero swaps the plus icon for the number, so rocketBoost 2 shows "2"; a
		// count of zero shows only the plus.
		if (rocketNumber > 0)
		{
			plus[0].gameObject.SetActive(false);
			boostCount[0].gameObject.SetActive(true);
			boostCount[0].gameObject.GetComponent<Text>().text = rocketNumber.ToString();
		}
		else
		{
			plus[0].gameObject.SetActive(true);
			boostCount[0].gameObject.SetActive(false);
		}

		if (ivyNumber > 0)
		{
			plus[1].gameObject.SetActive(false);
			boostCount[1].gameObject.SetActive(true);
			boostCount[1].gameObject.GetComponent<Text>().text = ivyNumber.ToString();
		}
		else
		{
			plus[1].gameObject.SetActive(true);
			boostCount[1].gameObject.SetActive(false);
		}

		if (lavaNumber > 0)
		{
			plus[2].gameObject.SetActive(false);
			boostCount[2].gameObject.SetActive(true);
			boostCount[2].gameObject.GetComponent<Text>().text = lavaNumber.ToString();
		}
		else
		{
			plus[2].gameObject.SetActive(true);
			boostCount[2].gameObject.SetActive(false);
		}
	}

	public void openRocket()
	{
		// A tap is ignored while another boost's buy popup is open, so at most one purchase is
		// pending at a time.
		if (!buyBoostPop[1].gameObject.activeSelf && !buyBoostPop[2].gameObject.activeSelf)
		{
			// An inactive check means the rocket is not selected yet, so this branch tries to
			// select it.
			if (!checks[0].gameObject.activeSelf)
			{
				// With no stock, the popup opens instead, and BuyBoost completes the selection.
				if (rocketNumber == 0)
				{
					buyBoostPop[0].gameObject.SetActive(true);
					checks[0].gameObject.SetActive(false);

					PlayerPrefs.SetInt("RocketActive", 0);
				}
				else if (rocketNumber > 0)
				{
					buyBoostPop[0].gameObject.SetActive(false);
					checks[0].gameObject.SetActive(true);

					PlayerPrefs.SetInt("RocketActive", 1);
				}
			}
			else if (rocketSell == true)
			{
				// Deselecting a rocket bought during this opening returns price gems and stores a
				// rocket count of 0.
				Debug.Log("Para iadesi");
				checks[0].gameObject.SetActive(false);
				PlayerPrefs.SetInt("RocketActive", 0);

				plus[0].gameObject.SetActive(true);

				InitScript.Instance.AddGems(price);
				PlayerPrefs.SetInt("rocketBoost", 0);
			}
			else
			{
				// Deselecting owned stock only clears the selection and its PlayerPrefs flag; the
				// stored count stays as it was.
				Debug.Log("Sadece count iadesi");
				checks[0].gameObject.SetActive(false);
				PlayerPrefs.SetInt("RocketActive", 0);
				boostCount[0].gameObject.SetActive(true);
			}
		}
	}

	public void openIvy()
	{
		// Same flow as openRocket, using index 1 and the IvyActive key.
		if (!buyBoostPop[0].gameObject.activeSelf && !buyBoostPop[2].gameObject.activeSelf)
		{
			if (!checks[1].gameObject.activeSelf)
			{
				if (ivyNumber == 0)
				{
					buyBoostPop[1].gameObject.SetActive(true);
					checks[1].gameObject.SetActive(false);

					PlayerPrefs.SetInt("IvyActive", 0);
				}
				else if (ivyNumber > 0)
				{
					buyBoostPop[1].gameObject.SetActive(false);
					checks[1].gameObject.SetActive(true);

					PlayerPrefs.SetInt("IvyActive", 1);
				}
			}
			else if (ivySell == true)
			{
				Debug.Log("Para iadesi");
				checks[1].gameObject.SetActive(false);
				PlayerPrefs.SetInt("IvyActive", 0);

				plus[1].gameObject.SetActive(true);

				InitScript.Instance.AddGems(price);
				PlayerPrefs.SetInt("ivyBoost", 0);

			}
			else
			{
				Debug.Log("Sadece count iadesi");
				checks[1].gameObject.SetActive(false);
				PlayerPrefs.SetInt("IvyActive", 0);
				boostCount[1].gameObject.SetActive(true);
			}
		}
	}

	public void openLava()
	{
		// Same flow as openRocket, using index 2 and the LavaActive key; selecting from stock also
		// hides plus[2].
		if (!buyBoostPop[0].gameObject.activeSelf && !buyBoostPop[1].gameObject.activeSelf)
		{
			if (!checks[2].gameObject.activeSelf)
			{

				if (lavaNumber == 0)
				{
					buyBoostPop[2].gameObject.SetActive(true);
					checks[2].gameObject.SetActive(false);

					PlayerPrefs.SetInt("LavaActive", 0);
				}
				else if (lavaNumber > 0)
				{
					buyBoostPop[2].gameObject.SetActive(false);
					checks[2].gameObject.SetActive(true);

					plus[2].gameObject.SetActive(false);
					PlayerPrefs.SetInt("LavaActive", 1);
				}
			}
			else if (lavaSell == true)
			{
				Debug.Log("Para iadesi");

				checks[2].gameObject.SetActive(false);
				PlayerPrefs.SetInt("LavaActive", 0);

				plus[2].gameObject.SetActive(true);

				InitScript.Instance.AddGems(price);
				PlayerPrefs.SetInt("lavaBoost", 0);

			}
			else
			{
				Debug.Log("Sadece count iadesi");
				checks[2].gameObject.SetActive(false);
				PlayerPrefs.SetInt("LavaActive", 0);
				boostCount[2].gameObject.SetActive(true);
			}
		}
	}

	public void ClosePop()
	{
		// Only the first active popup is hidden; the guards in the open toggles keep more than one
		// from opening.
		if (buyBoostPop[0].gameObject.activeSelf)
		{
			buyBoostPop[0].gameObject.SetActive(false);
		}
		else if (buyBoostPop[1].gameObject.activeSelf)
		{
			buyBoostPop[1].gameObject.SetActive(false);
		}
		else if (buyBoostPop[2].gameObject.activeSelf)
		{
			buyBoostPop[2].gameObject.SetActive(false);
		}
	}

	public void BuyBoost()
	{
		// The three checks are independent, but a successful purchase hides its own popup. For
		// example, with 45 gems and a price of 30, the player keeps 15 gems and rocketBoost goes
		// from 0 to 1.
		if (buyBoostPop[0].gameObject.activeSelf)
		{			

			if (InitScript.Gems >= price)
			{
				rocketSell = true;

				buyBoostPop[0].gameObject.SetActive(false);
				checks[0].gameObject.SetActive(true);
				PlayerPrefs.SetInt("RocketActive", 1);

				plus[0].gameObject.SetActive(false);

				InitScript.Instance.SpendGems(price);
				PlayerPrefs.SetInt("rocketBoost", PlayerPrefs.GetInt("rocketBoost") + 1);
			}
			else
			{
				// With too few gems, the gem shop opens and this popup stays up, so the player can
				// retry after buying gems.
				GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
			}
		}

		if (buyBoostPop[1].gameObject.activeSelf)
		{		

			if (InitScript.Gems >= price)
			{
				ivySell = true;

				buyBoostPop[1].gameObject.SetActive(false);
				checks[1].gameObject.SetActive(true);
				PlayerPrefs.SetInt("IvyActive", 1);

				plus[1].gameObject.SetActive(false);

				InitScript.Instance.SpendGems(price);
				PlayerPrefs.SetInt("ivyBoost", PlayerPrefs.GetInt("ivyBoost") + 1);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
			}
		}

		if (buyBoostPop[2].gameObject.activeSelf)
		{			

			if (InitScript.Gems >= price)
			{
				lavaSell = true;

				buyBoostPop[2].gameObject.SetActive(false);
				checks[2].gameObject.SetActive(true);

				plus[2].gameObject.SetActive(false);
				PlayerPrefs.SetInt("LavaActive", 1);

				InitScript.Instance.SpendGems(price);
				PlayerPrefs.SetInt("lavaBoost", PlayerPrefs.GetInt("lavaBoost") + 1);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
			}
		}
	}

	private void Update()
	{
		// Rereading every frame picks up counts changed by BuyBoost or a refund before the next
		// tap is checked.
		lavaNumber = PlayerPrefs.GetInt("lavaBoost");
		ivyNumber = PlayerPrefs.GetInt("ivyBoost");
		rocketNumber = PlayerPrefs.GetInt("rocketBoost");

		// The Canvas-level LifesUnlimited object is forced active every frame, whatever the lives
		// state.
		if (!GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.activeSelf)
		{
			GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
		}

		// Uses the same mapping as OnEnable, but each panel is toggled only when its state differs
		// from the target.
		switch (InitScript.Instance.LifesUnlimited)
		{
			case 0://normal
				if (!GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Lifes").gameObject.activeSelf)
				{
					GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Lifes").gameObject.SetActive(true);
				}				
				if (GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("LifesUnlimited").gameObject.activeSelf)
				{
					GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("LifesUnlimited").gameObject.SetActive(false);
				}
				break;
			case 1://limitsiz
				// Copies the timer text from the Canvas-level unlimited-lives panel into this
				// menu's label on every frame.
				UnlimitedTimer.text = GameObject.Find("Canvas").transform.Find("LifesUnlimited").transform.Find("Image").transform.Find("LifesTimerUnlimited").GetComponent<Text>().text;
					
				if (GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Lifes").gameObject.activeSelf)
				{
					GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("Lifes").gameObject.SetActive(false);
				}
				if (!GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("LifesUnlimited").gameObject.activeSelf)
				{
					GameObject.Find("Canvas").transform.Find("MenuGameoverSelectBooster").transform.Find("LifesUnlimited").gameObject.SetActive(true);
				}
				break;
		}

	}
}
