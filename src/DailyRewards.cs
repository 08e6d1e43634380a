/*
 * Hands out lucky-wheel prizes and runs the big-reward chest that follows. ClaimPrize maps an
 * award index to gems or unlimited lives, restarts the lucky life timer and calls ClaimAction one
 * second later. ClaimAction opens the chest screen once the PlayerPrefs counter countDaily reaches
 * 5, then resets that counter and the progress bar. Update shows a first-time text once, when the
 * last opened level is 3 or 8.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewards : MonoBehaviour
{
	public delegate void OnClaimPrize (int day);
	public delegate void OnPrizeAlreadyClaimed (int day);
	public delegate void OnReadyAdsRewarded (int count);

	[HideInInspector]
	public List <int> rewards;
	private int[] rwrd;
	public DateTime timer;
	public DateTime lastRewardTime;
	public GameObject DailyRewardMap;
	public GameObject claimScreen;
	public GameObject LuckyWheelTutorial;
	public GameObject FirsTimeText;
	public GameObject BigReward;

	public int availableReward;

	public int availableAdsReward;

	public int lastReward;

	public OnClaimPrize onClaimPrize;
	public OnPrizeAlreadyClaimed onPrizeAlreadyClaimed;
	public OnReadyAdsRewarded OnReadyAdsReward;

	private float t;
	private bool isInitialized;

	private const string LAST_REWARD_TIME = "LastRewardTime";
	private const string LAST_REWARD = "LastReward";
	private const string FMT = "O";
		
	private static DailyRewards _instance;

	/// <summary>
	/// Returns the DailyRewards found in the scene. If none exists, it creates a hidden GameObject
	/// with HideAndDontSave and adds the component to it, so later calls reuse the same instance.
	/// </summary>
	public static DailyRewards instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<DailyRewards> ();

				if (_instance == null) {
					var obj = new GameObject ();

					obj.hideFlags = HideFlags.HideAndDontSave;
					
					_instance = obj.AddComponent<DailyRewards> ();
				}
			}
			
			return _instance;
		}
	}

	protected virtual void Awake ()
	{
		// Claimscreen must be a child of an object named Canvas, because ClaimAction opens the
		// chest through this reference.
		claimScreen = GameObject.Find ("Canvas").transform.Find ("Claimscreen").gameObject;//Awake olay, ChestGift sayfasına bakıyoruz...
	}


	private void Start ()
	{
	}



	public GameObject[] barCount;

	void Update ()
	{
		// Setting luckTuto to 5 stops both checks from running again. The text therefore appears
		// at most once, on whichever of level 3 or 8 is reached first.
		if (PlayerPrefs.GetInt ("luckTuto") == 0 && PlayerPrefs.GetInt ("lastOpenedLevel") == 3) 
		{
			PlayerPrefs.SetInt ("luckTuto", 5);
			FirsTimeText.gameObject.SetActive (true);

		}
		if (PlayerPrefs.GetInt ("luckTuto") == 0 && PlayerPrefs.GetInt ("lastOpenedLevel") == 8) 
		{
			PlayerPrefs.SetInt ("luckTuto", 5);
			FirsTimeText.gameObject.SetActive (true);

		}

	}
	public void CloseTutorial()
	{		
		Debug.LogError ("LuckWheelTutorial TRUE");
		// Despite the method's name, this shows the lucky wheel tutorial object.
		this.LuckyWheelTutorial.gameObject.SetActive (true);

	}


	private void Initialize ()
	{		
		timer = System.DateTime.Now; 
		isInitialized = true;
	}

	public void ClaimPrize (int award)
	{
		// Even indices from 0 to 10 grant 2, 3, 5, 2, 3 and 5 gems. Odd indices from 1 to 11 grant
		// unlimited lives of 6010, 6015 or 6020. An index outside 0 to 11 grants nothing, but the
		// timer reset and ClaimAction below still run.
		switch(award)
		{
		case 0:
			InitScriptName.InitScript.Instance.AddGems(2);
			break;
		case 1:

			Debug.Log ("sınırsız can ödülü ");
			// A LifesUnlimited value of 0 opens a new unlimited period and refreshes the lives
			// display. A value of 1 extends the current period and cancels notification 4. Any
			// other value grants nothing.
			switch (InitScriptName.InitScript.Instance.LifesUnlimited) {
			case 0:
				Debug.LogError ("case 0:");
				InitScriptName.InitScript.Instance.LifesUnlimitedOpen (6010);
				InitScriptName.InitScript.Instance.LifesObjectChange ();
				break;
			case 1:
				Debug.LogError ("case 1:");
				InitScriptName.InitScript.Instance.LifesUnlimitedAdd (6010);
				NotificationManager.Cancel (4);

				break;

			default:
				break;
			}
			break;
		case 2:
			InitScriptName.InitScript.Instance.AddGems(3);
			break;
		case 3:
			Debug.Log ("sınırsız can ödülü 1");
			switch (InitScriptName.InitScript.Instance.LifesUnlimited) {
			case 0:
				Debug.LogError ("case 0:");
				InitScriptName.InitScript.Instance.LifesUnlimitedOpen (6015);
				InitScriptName.InitScript.Instance.LifesObjectChange ();
				break;
			case 1:
				Debug.LogError ("case 1:");
				InitScriptName.InitScript.Instance.LifesUnlimitedAdd (6015);
				NotificationManager.Cancel (4);

				break;

			default:
				break;
			}
			break;
		case 4:
			InitScriptName.InitScript.Instance.AddGems(5);
			break;
		case 5:
			Debug.Log ("sınırsız can ödülü 2");
			switch (InitScriptName.InitScript.Instance.LifesUnlimited) {
			case 0:
				Debug.LogError ("case 0:");
				InitScriptName.InitScript.Instance.LifesUnlimitedOpen (6020);
				InitScriptName.InitScript.Instance.LifesObjectChange ();
				break;
			case 1:
				Debug.LogError ("case 1:");
				InitScriptName.InitScript.Instance.LifesUnlimitedAdd (6020);
				NotificationManager.Cancel (4);

				break;

			default:
				break;
			}
			break;
		case 6:
			InitScriptName.InitScript.Instance.AddGems(2);
			break;
		case 7:
			Debug.Log ("sınırsız can ödülü 3");
			switch (InitScriptName.InitScript.Instance.LifesUnlimited) {
			case 0:
				Debug.LogError ("case 0:");
				InitScriptName.InitScript.Instance.LifesUnlimitedOpen (6010);
				InitScriptName.InitScript.Instance.LifesObjectChange ();
				break;
			case 1:
				Debug.LogError ("case 1:");
				InitScriptName.InitScript.Instance.LifesUnlimitedAdd (6010);
				NotificationManager.Cancel (4);

				break;

			default:
				break;
			}
			break;
		case 8:
			InitScriptName.InitScript.Instance.AddGems(3);
			break;
		case 9:
			Debug.Log ("sınırsız can ödülü 4");
			switch (InitScriptName.InitScript.Instance.LifesUnlimited) {
			case 0:
				Debug.LogError ("case 0:");
				InitScriptName.InitScript.Instance.LifesUnlimitedOpen (6015);
				InitScriptName.InitScript.Instance.LifesObjectChange ();
				break;
			case 1:
				Debug.LogError ("case 1:");
				InitScriptName.InitScript.Instance.LifesUnlimitedAdd (6015);
				NotificationManager.Cancel (4);

				break;

			default:
				break;
			}
			break;
		case 10:
			InitScriptName.InitScript.Instance.AddGems(5);
			break;
		case 11:
			Debug.Log ("sınırsız can ödülü 5");
			switch (InitScriptName.InitScript.Instance.LifesUnlimited) {
			case 0:
				Debug.LogError ("case 0:");
				InitScriptName.InitScript.Instance.LifesUnlimitedOpen (6020);
				InitScriptName.InitScript.Instance.LifesObjectChange ();
				break;
			case 1:
				Debug.LogError ("case 1:");
				InitScriptName.InitScript.Instance.LifesUnlimitedAdd (6020);
				NotificationManager.Cancel (4);

				break;

			default:
				break;
			}
			break;

		}
		InitScriptName.InitScript.RestLifeTimerLucky = 600f;//Ödülden sonra üçüncü can hak eden saati başlatıyoruz...
		// Invoke finds ClaimAction by its name, so renaming that method stops the chest check from
		// running.
		Invoke ("ClaimAction",1f);
	}

	public void ClaimAction()//Ödülden sonra sayacı resetle.
	{
		// countDaily is read here but not raised. At 5 or more, RewardPool.generateReward has to
		// return at least four values for the chest screen.
		if (PlayerPrefs.GetInt ("countDaily") >= 5) 
		{
			rwrd = RewardPool.generateReward ();
			claimScreen.GetComponent<ChestGift> ().OpenChestGift (rwrd [0], rwrd [1], rwrd [2], rwrd [3], 3);
			claimScreen.SetActive (true);//ChestGift sayfasını aç.

			BigReward.gameObject.SetActive (true);
			GameObject.Find ("Canvas").transform.Find("LuckyWheelPopUp").gameObject.SetActive(false);
			PlayerPrefs.SetInt ("countDaily", 0);//sıfırlıyoruz...
			// Hides the first five progress markers, so barCount needs at least five entries.
			for (int i = 0; i < 5; i++)
			{
				barCount [i].SetActive (false);//UI üzerindeki award'un her adımını resetliyoruz, eylediğimiz daily award'un adımları.
			}
		}
	}
}
