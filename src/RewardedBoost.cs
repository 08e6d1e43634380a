using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

using Facebook.Unity;

public class RewardedBoost : MonoBehaviour
{

	public static RewardedBoost instance;
	int counter;
	int firstballnumber;
	public Transform firstball;
	public Transform lastball;
	public List<GameObject> giantBall;


	public List<GameObject> Balls;
	HashSet<int> drawn = new HashSet<int>();
	public int smallBombProbability = 60;
	public int mediumBombProbability = 90;
	public int bigBombProbability = 100;

	public bool dynamiteActive;

	void Start()
	{
instance = this;

	}



	public void findBalls()
	{

		if (gameObject.transform.GetChild(counter) != null)
		{
			if (gameObject.transform.GetChild(counter).gameObject.transform.position.y < 4f)
			{
				if (firstball == null)
				{
					firstball = gameObject.transform.GetChild(counter);
					firstballnumber = counter;
				}
			}
			try
			{
				gameObject.transform.GetChild(counter + 1);
			}
			catch (UnityException)
			{
				lastball = gameObject.transform.GetChild(counter);
			}

		}
		counter += 1;
		if (lastball == null)
		{
			findBalls();
		}
		else if (firstball != null)
		{
			setBomb();
		}
		else
		{
			dynamiteActive = false;
		}

	}

	void Update()
	{
		if (LevelData.mode == ModeGame.ClearAll)
		{
			mainscript.Instance.TargetCounter1 = transform.childCount;
		}
	}


	void setBomb()
	{
		// Once every index was drawn and refused, no ball takes the dynamite.
		if (drawn.Count == counter - firstballnumber)
		{
			dynamiteActive = false;
			return;
		}
		int randomchild = UnityEngine.Random.Range(firstballnumber, counter);
		drawn.Add(randomchild);
		GameObject selectedBall = gameObject.transform.GetChild(randomchild).gameObject;
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			if (gameObject.transform.GetChild(i).gameObject.tag.Contains("GiantBall"))
			{
				if(giantBall.Count != mainscript.Instance.TotalTargets)
				{
					giantBall.Add(gameObject.transform.GetChild(i).gameObject);

				}
			}
		}
		foreach (GameObject gb in giantBall)
		{
			for (int i = 0; i < giantBall.Count; i++)
			{

				int ball2dLayer = 1 << LayerMask.NameToLayer("Ball");
				Collider2D[] hit = Physics2D.OverlapCircleAll(giantBall[i].transform.position, .5f, ball2dLayer);
				foreach (Collider2D c in hit)
				{
					if (selectedBall.name == c.name)
					{
						setBomb();
						return;
					}

				}


			}
		}
		Debug.LogError("Dynamite için belirlenen top: " + selectedBall.tag);
		if (selectedBall.tag == "blue" || selectedBall.tag == "green" || selectedBall.tag == "red" || selectedBall.tag == "purple" || selectedBall.tag == "yellow")
		{
			if (mainscript.Instance.currentLevel == 5 && PlayerPrefs.GetInt("VendaTutorial") < 4 && selectedBall.tag == "yellow" ||
				mainscript.Instance.currentLevel == 7 && PlayerPrefs.GetInt("GrowTutorial") < 4 && selectedBall.tag == "green" ||
				mainscript.Instance.currentLevel == 11 && PlayerPrefs.GetInt("FireTutorial") < 4 && selectedBall.tag == "red" ||
				mainscript.Instance.currentLevel == 14 && PlayerPrefs.GetInt("WaterTutorial") < 4 && selectedBall.tag == "blue")
			{
				setBomb();
				return;
			}

			int div = 0;
			if (LevelData.mode == ModeGame.Animals || LevelData.mode == ModeGame.Cage || LevelData.mode == ModeGame.Chameleon || LevelData.mode == ModeGame.Rounded)
			{
				div = 89;
			}
			else
			{
				div = 100;
			}
			int randomBomb = UnityEngine.Random.Range(0, div);
			if (randomBomb <= smallBombProbability)
			{
				selectedBall.tag = "Bomb1";
			}
			else if (randomBomb <= mediumBombProbability)
			{
				selectedBall.tag = "Bomb2";
			}
			else if (randomBomb <= bigBombProbability)
			{
				selectedBall.tag = "Bomb3";
			}
			StartCoroutine(FlyToBomb(selectedBall)); 
			LogLEVEL_DESIGNEvent("Booster_Bomb", 0, PlayerPrefs.GetInt("OpenLevel"), 0, 1);
			Debug.Log("Bomb event");
			counter = 0;
			firstballnumber = 0;
		}
		else
		{
			setBomb();
		}
	}

	IEnumerator FlyToBomb(GameObject targetBall)
	{



		GameObject BombBoostTuto = null;

		if (targetBall.tag == "Bomb1")
		{
			BombBoostTuto = Instantiate(Resources.Load("Prefabs/BombBoostTutorial")) as GameObject;

		}
		else if (targetBall.tag == "Bomb2")
		{
			BombBoostTuto = Instantiate(Resources.Load("Prefabs/BombBoostTutorial2")) as GameObject;

		}
		else if (targetBall.tag == "Bomb3")
		{
			BombBoostTuto = Instantiate(Resources.Load("Prefabs/BombBoostTutorial3")) as GameObject;
		}
		BombBoostTuto.transform.parent = GameObject.Find("Canvas").transform;
		BombBoostTuto.transform.localScale = new Vector3(1f, 1f, 1f);
		yield return new WaitForSeconds(2.3f);
		BombBoostTuto.GetComponentInChildren<Animator>().enabled = false;
		BombBoostTuto.transform.Find("Image").gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		BombBoostTuto.GetComponentInChildren<Text>().enabled = false;
		Vector3 targetPos = targetBall.transform.position;
		AnimationCurve curveX = new AnimationCurve(
	new Keyframe(0f, BombBoostTuto.transform.position.x),
	new Keyframe(0.5f, targetPos.x)
);
		AnimationCurve curveY = new AnimationCurve(
	new Keyframe(0f, BombBoostTuto.transform.position.y),
	new Keyframe(0.5f, targetPos.y)
);

		float startTime = Time.time;
		Vector3 startPos = BombBoostTuto.transform.position;
		float distCovered = 0;
		while (distCovered < 0.6f)
		{

			distCovered = (Time.time - startTime);

			BombBoostTuto.transform.position = new Vector3(curveX.Evaluate(distCovered), curveY.Evaluate(distCovered), 0);

			yield return new WaitForEndOfFrame();
		}
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.dynamiteAlight);
		GameObject bomb = null;
		if (targetBall.tag == "Bomb1")
		{
			bomb = Instantiate(Resources.Load("Prefabs/Bomb")) as GameObject;
		}
		else if (targetBall.tag == "Bomb2")
		{
			bomb = Instantiate(Resources.Load("Prefabs/Bomb2")) as GameObject;
		}
		else if (targetBall.tag == "Bomb3")
		{
			bomb = Instantiate(Resources.Load("Prefabs/Bomb3")) as GameObject;
		}
		bomb.transform.SetParent(targetBall.transform);
		bomb.transform.localPosition = new Vector3(0f, 0f, 0f);
		targetBall.GetComponent<SpriteRenderer>().sprite = null;
		Destroy(BombBoostTuto);

		if (PlayerPrefs.GetInt("crownNumber") == 2)
		{
			GameObject crown = GameObject.Find("-Meshes");
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
			if (PlayerPrefs.GetInt("LavaActive") == 1)
			{
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
				PlayerPrefs.SetInt("lavaBoost", PlayerPrefs.GetInt("lavaBoost") - 1);
			}
			if (PlayerPrefs.GetInt("IvyActive") == 1)
			{
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
				PlayerPrefs.SetInt("ivyBoost", PlayerPrefs.GetInt("ivyBoost") - 1);
			}


		}
		else if (PlayerPrefs.GetInt("crownNumber") == 3)
		{
			GameObject crown = GameObject.Find("-Meshes");
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
			if (PlayerPrefs.GetInt("LavaActive") == 1)
			{
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
				PlayerPrefs.SetInt("lavaBoost", PlayerPrefs.GetInt("lavaBoost") - 1);
			}
			if (PlayerPrefs.GetInt("IvyActive") == 1)
			{
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
				PlayerPrefs.SetInt("ivyBoost", PlayerPrefs.GetInt("ivyBoost") - 1);
			}


		}
		else if (PlayerPrefs.GetInt("crownNumber") == 4)
		{
			GameObject crown = GameObject.Find("-Meshes");
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
			crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
			if (PlayerPrefs.GetInt("LavaActive") == 1)
			{
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
				PlayerPrefs.SetInt("lavaBoost", PlayerPrefs.GetInt("lavaBoost") - 1);
			}
			if (PlayerPrefs.GetInt("IvyActive") == 1)
			{
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
				PlayerPrefs.SetInt("ivyBoost", PlayerPrefs.GetInt("ivyBoost") - 1);
			}
			if (PlayerPrefs.GetInt("RocketActive") == 1)
			{
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostRocket>().randomInterval();
				PlayerPrefs.SetInt("rocketBoost", PlayerPrefs.GetInt("rocketBoost") - 1);
			}
		}
		else
		{
			if (PlayerPrefs.GetInt("LavaActive") == 1)
			{
				GameObject crown = GameObject.Find("-Meshes");
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostLava>().randomInterval();
				PlayerPrefs.SetInt("lavaBoost", PlayerPrefs.GetInt("lavaBoost") - 1);
			}
			if (PlayerPrefs.GetInt("IvyActive") == 1)
			{
				GameObject crown = GameObject.Find("-Meshes");
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostIvy>().randomInterval();
				PlayerPrefs.SetInt("ivyBoost", PlayerPrefs.GetInt("ivyBoost") - 1);
			}
			if (PlayerPrefs.GetInt("RocketActive") == 1)
			{
				GameObject crown = GameObject.Find("-Meshes");
				crown.gameObject.transform.GetChild(0).GetComponent<CrownBoostRocket>().randomInterval();
				PlayerPrefs.SetInt("rocketBoost", PlayerPrefs.GetInt("rocketBoost") - 1);
			}
			if (PlayerPrefs.GetInt("RocketActive") == 0 && PlayerPrefs.GetInt("IvyActive") == 0 && PlayerPrefs.GetInt("LavaActive") == 0)
			{
				Debug.Log("sdadasdasdasdasdasd");
				if (GamePlay.Instance.GameStatus != GameState.Tutorial)
				{
					GamePlay.Instance.GameStatus = GameState.GameTutorial;
				}
			}
		}
		dynamiteActive = false;

	}

	public void randomInterval()
	{
		GameObject.Find("Canvas").transform.Find("PreTutorial").gameObject.SetActive(false);
		firstball = null;
		lastball = null;
		counter = 0;
		firstballnumber = 0;
		drawn.Clear();
		giantBall.Clear();
		dynamiteActive = true;
		findBalls();
	}

	public void LogLEVEL_DESIGNEvent(string label, int value, int level_Index, int score, double valToSum)
	{
		var parameters = new Dictionary<string, object>();
		// Event-specific parameters
		parameters["Label"] = label;
		parameters["Value"] = value;
		parameters["Level_Index"] = level_Index;
		parameters["Score"] = score;
		FB.LogAppEvent(
	"LEVEL_DESIGN",
	(float)valToSum,
	parameters
);
	}

	public void RewardedShow()
	{
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
		if (AMR.AMRSDK.isRewardedVideoReady() == true)
		{
			GameObject.Find("Canvas").transform.Find("PreTutorial").transform.Find("Dynamite").gameObject.SetActive(false);
			PlayerPrefs.SetInt("RewardedVideoAwards", 3);
			AMR.AMRSDK.showRewardedVideo();
			PreTutorial.rewardButton = true;
		}
		else
		{
			Debug.Log("unity-script: IronSource.Agent.isRewardedVideoAvailable - False");
		}
	}
}
