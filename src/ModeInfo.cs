/*
 * Picks one of three reward info panels at Start from the stored RG_number.
 */
using UnityEngine;
using UnityEngine.UI;



public class ModeInfo : MonoBehaviour {

	public GameObject[] rewardInfoLevel;
	void Start()
	{
		// Odd values from 1 to 31 cycle through modes 1, 2 and 3, and ((RG_number − 1) / 2) mod 3
		// picks the mode; for example, 9 gives 4 mod 3 = 1, which is mode 2. Even values, 0 and
		// values above 31 change nothing.
		switch (PlayerPrefs.GetInt ("RG_number")) {
		case(1):
			RewardMode1 ();
			break;
		case(3):
			RewardMode2 ();
			break;
		case(5):
			RewardMode3 ();
			break;
		case(7):
			RewardMode1 ();
			break;
		case(9):
			RewardMode2 ();
			break;
		case(11):
			RewardMode3 ();
			break;
		case(13):
			RewardMode1 ();
			break;
		case(15):
			RewardMode2 ();
			break;
		case(17):
			RewardMode3 ();
			break;
		case(19):
			RewardMode1 ();
			break;
		case(21):
			RewardMode2 ();
			break;
		case(23):
			RewardMode3 ();
			break;
		case(25):
			RewardMode1 ();
			break;
		case(27):
			RewardMode2 ();
			break;
		case(29):
			RewardMode3 ();
			break;
		case(31):
			RewardMode1 ();
			break;
		}
	}

	/// <summary>
	/// Each RewardMode turns on exactly one of the first three entries, so rewardInfoLevel needs at
	/// least three.
	/// </summary>
	void RewardMode1()
	{
		rewardInfoLevel [0].gameObject.SetActive (true);
		rewardInfoLevel [1].gameObject.SetActive (false);
		rewardInfoLevel [2].gameObject.SetActive (false);
	}
	void RewardMode2()
	{
		rewardInfoLevel [0].gameObject.SetActive (false);
		rewardInfoLevel [1].gameObject.SetActive (true);
		rewardInfoLevel [2].gameObject.SetActive (false);
	}
	void RewardMode3()
	{
		rewardInfoLevel [0].gameObject.SetActive (false);
		rewardInfoLevel [1].gameObject.SetActive (false);
		rewardInfoLevel [2].gameObject.SetActive (true);
	}
}
