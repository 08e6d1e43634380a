/*
 * Turns one randomly chosen coloured child of this object into a rocket ball, using the same scan,
 * draw and fly-in sequence as the lava booster. randomInterval clears the shared fields and calls
 * findBallsForRocket. That method recurses once per child to set the index range and then calls
 * setRocket. setRocket retags an accepted ball as light and starts FlyToBomb, which attaches the
 * rocket prefab and clears crownRocketActive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;

public class CrownBoostRocket : MonoBehaviour {

	public static CrownBoostRocket instance;
	/// <summary>
	/// Index of the child being scanned. After the scan it equals the child count and is the
	/// exclusive upper bound of the draw.
	/// </summary>
	int counter=0;
	int firstballnumber=0;

	public Transform firstball;
	public Transform lastball;

	public bool crownRocketActive;

	public List <GameObject> giantBall;
	public List<GameObject> Balls;
	HashSet<int> drawn = new HashSet<int>();
	// Use this for initialization
	void Start () {
		instance=this;
	}

	void StartBoosters(){
	}
	public void findBallsForRocket()
	{
		if (gameObject.transform.GetChild (counter) != null) {
			if (firstball == null) {
				firstball = gameObject.transform.GetChild (counter);
				firstballnumber = counter;
			} try {
				// This read throws UnityException only at the last child, which sets lastball.
				// With 3 children the calls run for 0, 1 and 2, lastball becomes child 2 and
				// counter ends at 3.
				gameObject.transform.GetChild (counter + 1);
			} catch (UnityException) {
				lastball = gameObject.transform.GetChild (counter);
			}

			if (firstball != null && lastball == null) {

			}
		}
		counter++;


		if(firstball == null || lastball == null)
			findBallsForRocket ();
		else
			setRocket ();



	}

	void Update(){
		// In ClearAll mode the level target follows the live child count on every frame.
		if (LevelData.mode == ModeGame.ClearAll) {
			mainscript.Instance.TargetCounter1 = transform.childCount;
		}
	}

	/// <summary>
	/// Retries by recursion until a plain coloured ball not touching a giant ball is drawn; with no
	/// such ball it returns once every index was drawn.
	/// </summary>
	void setRocket(){
		if (drawn.Count == counter - firstballnumber) {
			return;
		}
		int ballNumber=Random.Range (firstballnumber, counter);//varsa hedef topun indexi alınıyor..
		drawn.Add (ballNumber);
		GameObject TargetBall=gameObject.transform.GetChild (ballNumber).gameObject;//hedef hesaplandıktan sonra hedefin object bilgisi target bale ekleniyor..
		// The list stops growing once it holds mainscript.Instance.TotalTargets giant balls. It
		// keeps its entries across retries until randomInterval clears it.
		for(int i = 0; i < gameObject.transform.childCount; i++) { 
			if (gameObject.transform.GetChild(i).gameObject.tag.Contains("GiantBall"))
			{
				if (giantBall.Count != mainscript.Instance.TotalTargets) 
				{
					giantBall.Add(gameObject.transform.GetChild(i).gameObject);
				}
			}
		}

		foreach (GameObject l in giantBall) {
			
			for (int j = 0; j < giantBall.Count; j++) 
			{
				int layerMask = 1 << LayerMask.NameToLayer("Ball");            

				// Any ball within 0.5 units of a giant ball whose name equals the target's name
				// rejects the target.
				Collider2D[] aroundCollider=Physics2D.OverlapCircleAll (giantBall[j].transform.position, 0.5f, layerMask);

				foreach (Collider2D c in aroundCollider) 
				{ 
					if (TargetBall.name == c.name) {
						setRocket ();
						return;
					}

				}

			}
		}

		if (TargetBall.tag == "blue" || TargetBall.tag == "green" ||
			TargetBall.tag == "red" || TargetBall.tag == "purple" || TargetBall.tag == "yellow")//blue, green, red, purple, yellow arasından birinin tagı yoksa baştan bulunuyor..
		{
			if ((mainscript.Instance.currentLevel == 5 && PlayerPrefs.GetInt ("VendaTutorial") < 4 && TargetBall.tag == "yellow")
			    || (mainscript.Instance.currentLevel == 7 && PlayerPrefs.GetInt ("GrowTutorial") < 4 && TargetBall.tag == "green")
			    || (mainscript.Instance.currentLevel == 11 && PlayerPrefs.GetInt ("FireTutorial") < 4 && TargetBall.tag == "red")
			    || (mainscript.Instance.currentLevel == 14 && PlayerPrefs.GetInt ("WaterTutorial") < 4 && TargetBall.tag == "blue")) {
				setRocket (); 
				return;
			}
			int opacity=0;
			if (LevelData.mode == ModeGame.Animals || LevelData.mode == ModeGame.Cage || LevelData.mode == ModeGame.Chameleon || LevelData.mode == ModeGame.Rounded) {
				opacity = 89;
			} else {
				opacity = 100;
			}

			// FlyToBomb checks the light tag before it creates either prefab, so the tag has to be
			// set before the coroutine starts.
			TargetBall.tag= "light";
			LogLEVEL_DESIGNEvent("begin_boost", 0, PlayerPrefs.GetInt("OpenLevel"), 0,1);
			Debug.Log("begin_boost event");

			StartCoroutine (FlyToBomb (TargetBall));

			// Clearing the range ends this draw, so another placement needs randomInterval to scan
			// again.
			counter=0;//reset counter..
			firstballnumber=0;
		}else{
			setRocket ();//else başa dönülüyor..
		}

	}

	IEnumerator FlyToBomb(GameObject targetBall){
		GameObject BombBoostTuto = null;

		if (targetBall.tag == "light") {
			BombBoostTuto = Instantiate (Resources.Load ("Prefabs/rocketBoostTutorial"))as GameObject;
		}
		//******Bomba Direk Yerleştirilir..
		BombBoostTuto.transform.parent = GameObject.Find ("Canvas").transform;
		BombBoostTuto.transform.localScale = new Vector3 (1,1,1);

		yield return new WaitForSeconds (2.3f);//Efekt için beklenir.

		BombBoostTuto.GetComponentInChildren<Animator>().enabled = false;
		BombBoostTuto.transform.Find ("Image").gameObject.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		BombBoostTuto.GetComponentInChildren<Text>().enabled = false;
		Vector3 targetPos = targetBall.transform.position;
		AnimationCurve curveX = new AnimationCurve (new Keyframe (0f, BombBoostTuto.transform.position.x), new Keyframe (0.5f, targetPos.x));//curveX & curveY animation ile uçuşunu sağlar..
		AnimationCurve curveY = new AnimationCurve (new Keyframe (0f, BombBoostTuto.transform.position.y), new Keyframe (0.5f, targetPos.y));
		float startTime = Time.time;
		Vector3 startPos = BombBoostTuto.transform.position;
		float distCovered = 0f;
		// Time.time drives the curves for 0.6 seconds. The curves end at 0.5, so the prefab sits
		// on the target for about the last 0.1 seconds. The target position is read once, after
		// the 2.3 second wait.
		while (distCovered < 0.6f) {
			distCovered = Time.time - startTime;
			BombBoostTuto.transform.position = new Vector3 (curveX.Evaluate (distCovered), curveY.Evaluate (distCovered),0f);
			yield return new WaitForEndOfFrame ();
		}
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.dynamiteAlight);
		GameObject bomb=null;
		if (targetBall.tag == "light") {
			bomb = Instantiate (Resources.Load ("Prefabs/rocket"))as GameObject;
		} 
		bomb.transform.SetParent(targetBall.transform);
		bomb.transform.localPosition=new Vector3 (0,0,0);
		targetBall.GetComponent<SpriteRenderer> ().sprite = null;
		Destroy (BombBoostTuto);
		if (GamePlay.Instance.GameStatus != GameState.GameTutorial) {
			GamePlay.Instance.GameStatus = GameState.GameTutorial;
		}
		// Clearing RocketActive and crownRocketActive marks the rocket boost as used.
		PlayerPrefs.SetInt ("RocketActive", 0);
		crownRocketActive = false;
	}

	public void LogLEVEL_DESIGNEvent(string label, int value, int level_Index, int score, double valToSum)
	{
		var parameters = new Dictionary<string, object>();
		parameters["Label"] = label;
		parameters["Value"] = value;
		parameters["Level_Index"] = level_Index;
		parameters["Score"] = score;
		FB.LogAppEvent ("LEVEL_DESIGN", (float)valToSum, parameters);
	}

	/// <summary>
	/// Entry point for one rocket placement. It resets every shared field and then starts the scan
	/// at child 0.
	/// </summary>
	public void randomInterval()
	{
		firstball = null;
		lastball = null;
		counter = 0;
		firstballnumber = 0;
		drawn.Clear ();
		giantBall.Clear ();
		crownRocketActive=true;
		findBallsForRocket ();


	}
}
