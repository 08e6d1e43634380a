/*
 * Places a lava ball on one randomly chosen coloured child of this object. randomInterval resets
 * the shared state and calls findBallsForLava, which recurses through the children to find the
 * first and last index and then calls setLava. setLava draws child indices until one passes the
 * giant-ball, colour and tutorial checks, retags that ball and starts FlyToBomb. FlyToBomb flies a
 * Canvas prefab onto the ball, attaches the lava prefab and clears crownLavaActive. counter,
 * firstballnumber, drawn and giantBall carry state between these calls, so randomInterval has to
 * start every placement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;

public class CrownBoostLava : MonoBehaviour {

	public static CrownBoostLava instance;
	int counter=0;
	int firstballnumber=0;

	public Transform firstball;
	public Transform lastball;

	public bool crownLavaActive;

	public List <GameObject> giantBall;
	public List<GameObject> Balls;
	/// <summary>
	/// Indices tried in the current draw. It is a set, so picking the same index again does not
	/// raise the count that setLava compares with the size of the range.
	/// </summary>
	HashSet<int> drawn = new HashSet<int>();
	// Use this for initialization
	void Start () {
		instance=this;
	}

	void StartBoosters(){
	}
	public void findBallsForLava()
	{
		if (gameObject.transform.GetChild (counter) != null) {
			if (firstball == null) {
				firstball = gameObject.transform.GetChild (counter);
				firstballnumber = counter;
			} try {
				// Reading child counter + 1 throws UnityException when counter is the last index,
				// and that is how the last ball is found. With 4 children the calls run for
				// indices 0 to 3, index 4 throws, lastball becomes child 3, counter ends at 4 and
				// setLava draws from 0 to 3.
				gameObject.transform.GetChild (counter + 1);
			} catch (UnityException) {
				lastball = gameObject.transform.GetChild (counter);
			}

			if (firstball != null && lastball == null) {

			}
		}
		counter++;


		if(firstball == null || lastball == null)
			findBallsForLava ();
		else
			setLava ();



	}

	void Update(){
		if (LevelData.mode == ModeGame.ClearAll) {
			mainscript.Instance.TargetCounter1 = transform.childCount;
		}
	}

	/// <summary>
	/// Picks a random child and retries by recursion until it is a plain coloured ball that no
	/// giant ball touches. Each rejection adds a stack frame; once every index was drawn, the
	/// board holds no valid ball and it returns.
	/// </summary>
	void setLava(){
		if (drawn.Count == counter - firstballnumber) {
			return;
		}
		// Random.Range with int arguments excludes the maximum, so when counter equals the child
		// count every child index can be drawn.
		int ballNumber=Random.Range (firstballnumber, counter);//varsa hedef topun indexi alınıyor..	
		drawn.Add (ballNumber);
		GameObject TargetBall=gameObject.transform.GetChild (ballNumber).gameObject;//hedef hesaplandıktan sonra hedefin object bilgisi target bale ekleniyor..
		// Giant balls are collected until the list holds mainscript.Instance.TotalTargets entries.
		// The list is kept across retries and only randomInterval empties it.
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

				// Balls on the Ball layer within 0.5 units of a giant ball are compared with the
				// target by name, not by reference, so any ball with the same name as the target
				// also forces a redraw.
				Collider2D[] aroundCollider=Physics2D.OverlapCircleAll (giantBall[j].transform.position, 0.5f, layerMask);

				foreach (Collider2D c in aroundCollider) 
				{ 
					if (TargetBall.name == c.name) {
						setLava ();
						return;
					}

				}

			}
		}

		if (TargetBall.tag == "blue" || TargetBall.tag == "green" ||
			TargetBall.tag == "red" || TargetBall.tag == "purple" || TargetBall.tag == "yellow")//blue, green, red, purple, yellow arasından birinin tagı yoksa baştan bulunuyor..
		{
			// On levels 5, 7, 11 and 14, while the matching tutorial counter in PlayerPrefs is
			// below 4, balls of that level's colour are rejected. On level 7 with GrowTutorial at
			// 2, for example, a green target is drawn again.
			if ((mainscript.Instance.currentLevel == 5 && PlayerPrefs.GetInt ("VendaTutorial") < 4 && TargetBall.tag == "yellow")
			    || (mainscript.Instance.currentLevel == 7 && PlayerPrefs.GetInt ("GrowTutorial") < 4 && TargetBall.tag == "green")
			    || (mainscript.Instance.currentLevel == 11 && PlayerPrefs.GetInt ("FireTutorial") < 4 && TargetBall.tag == "red")
			    || (mainscript.Instance.currentLevel == 14 && PlayerPrefs.GetInt ("WaterTutorial") < 4 && TargetBall.tag == "blue")) {
				setLava (); 
				return;
			}
			int opacity=0;
					if (LevelData.mode == ModeGame.Animals || LevelData.mode == ModeGame.Cage || LevelData.mode == ModeGame.Chameleon || LevelData.mode == ModeGame.Rounded) {
						opacity = 89;
					} else {
						opacity = 100;
					}
			
			TargetBall.tag= "lava";
			LogLEVEL_DESIGNEvent("begin_boost", 0, PlayerPrefs.GetInt("OpenLevel"), 0,1);
			Debug.Log("begin_boost event");
			
					StartCoroutine (FlyToBomb (TargetBall));
		
			counter=0;//reset counter..
			firstballnumber=0;
		}else{
			setLava ();//else başa dönülüyor..
		}

	}


	/// <summary>
	/// Sends a LEVEL_DESIGN app event through the Facebook SDK, with valToSum cast to float as the
	/// summed value and the other arguments as named parameters.
	/// </summary>
	public void LogLEVEL_DESIGNEvent(string label, int value, int level_Index, int score, double valToSum)
	{
		var parameters = new Dictionary<string, object>();
		parameters["Label"] = label;
		parameters["Value"] = value;
		parameters["Level_Index"] = level_Index;
		parameters["Score"] = score;
		FB.LogAppEvent ("LEVEL_DESIGN", (float)valToSum, parameters);
	}

	IEnumerator FlyToBomb(GameObject targetBall){
		GameObject BombBoostTuto = null;

		if (targetBall.tag == "lava") {
			BombBoostTuto = Instantiate (Resources.Load ("Prefabs/lavaBoostTutorial"))as GameObject;
		}
		//******Bomba Direk Yerleştirilir..
		BombBoostTuto.transform.parent = GameObject.Find ("Canvas").transform;
		BombBoostTuto.transform.localScale = new Vector3 (1,1,1);

		yield return new WaitForSeconds (2.3f);//Efekt için beklenir.
		 
		BombBoostTuto.GetComponentInChildren<Animator>().enabled = false;
		BombBoostTuto.transform.Find ("Image").gameObject.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		BombBoostTuto.GetComponentInChildren<Text>().enabled = false;
		Vector3 targetPos = targetBall.transform.position;
		// The curves move the prefab from its current position to the target over 0.5 seconds. The
		// loop runs for 0.6 seconds, and Evaluate holds the last key after 0.5, so the prefab
		// rests on the target for the final frames. Z is forced to 0.
		AnimationCurve curveX = new AnimationCurve (new Keyframe (0f, BombBoostTuto.transform.position.x), new Keyframe (0.5f, targetPos.x));//curveX & curveY animation ile uçuşunu sağlar..
		AnimationCurve curveY = new AnimationCurve (new Keyframe (0f, BombBoostTuto.transform.position.y), new Keyframe (0.5f, targetPos.y));
		float startTime = Time.time;
		Vector3 startPos = BombBoostTuto.transform.position;
		float distCovered = 0f;
		while (distCovered < 0.6f) {
			distCovered = Time.time - startTime;
			BombBoostTuto.transform.position = new Vector3 (curveX.Evaluate (distCovered), curveY.Evaluate (distCovered),0f);
			yield return new WaitForEndOfFrame ();
		}
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.dynamiteAlight);
		GameObject bomb=null;
		if (targetBall.tag == "lava") {
			bomb = Instantiate (Resources.Load ("Prefabs/lava"))as GameObject;
		} 
		bomb.transform.SetParent(targetBall.transform);
		bomb.transform.localPosition=new Vector3 (0,0,0);
		targetBall.GetComponent<SpriteRenderer> ().sprite = null;
		Destroy (BombBoostTuto);
		if (GamePlay.Instance.GameStatus != GameState.GameTutorial) {
			GamePlay.Instance.GameStatus = GameState.GameTutorial;
		}
		PlayerPrefs.SetInt ("LavaActive", 0);
		crownLavaActive = false;
	}

	/// <summary>
	/// Entry point for one lava placement. It clears the state left by the previous run and starts
	/// the scan at child 0, which makes child 0 the first ball.
	/// </summary>
	public void randomInterval()
	{
		firstball = null;
		lastball = null;
		counter = 0;
		firstballnumber = 0;
		drawn.Clear ();
		giantBall.Clear ();
		crownLavaActive=true;
		findBallsForLava ();


	}
}
