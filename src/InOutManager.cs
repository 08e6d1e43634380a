/*
 * Plays the feedback when the player gains stars, lives or boosters. Icons either fly along eased
 * curves from a source (camera centre, a shop pack, a banner, the chest or a map level) to a HUD
 * target such as starBar, lifeBar or starBox, or are shown in place for a set time and then
 * hidden. The public start and show methods only launch a coroutine on this component; the other
 * IEnumerators are started by outside code. Most visuals are reused Inspector objects, so
 * overlapping runs share one object. starBoxFly also updates StarBoxManager and tutorial
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InOutManager : MonoBehaviour
{
	/// <summary>
	/// Static handle other scripts use to reach this component. The first InOutManager to run sets
	/// it in Awake or Start, and nothing in this class clears it.
	/// </summary>
	public static InOutManager instance;

	/// <summary>
	/// Fixed HUD targets. lifeBar and starBar are where life and star icons land, and starBox is
	/// where starBoxFly sends the stars earned on a level.
	/// </summary>
	public GameObject lifeBar, starBar, starBox;

	/// <summary>
	/// The objects below this header are scene objects placed at camera centre by the AnimationShow
	/// coroutines. maskAnim is turned on at the start of those sequences, and AnimationShowReward
	/// and AnimationShowRewardedGame turn it off again at the end.
	/// </summary>
	[Header("--------------------------------------------------------------------------------------")]
	//animations herolar icin
	public GameObject maskAnim, starAnim, lifeAnim, fireballAnim, colorballAnim;
	//yeni animationlar
	public GameObject rainbowAnim, infinitiveAnim, vennAnim, ivyAnim, lavaAnim, rocketAnim, eagleAnim;

	/// <summary>
	/// Spawn points for LiveShop. Hearts appear at twolife, fivelife or unlimitedlife, depending on
	/// the count passed in, and then fly to lifeBar.
	/// </summary>
	[Header("----------------------------------LIFE----------------------------------------------------")]
	public GameObject twolife;
	public GameObject fivelife, unlimitedlife;

	/// <summary>
	/// plusFive, colorballGame, fireballGame and rainbowballGame are shown by boosterBuy at camera
	/// centre for about 1.9 seconds and then hidden again.
	/// </summary>
	[Header("-----------------------------------BOOSTER---------------------------------------------------")]

	//Game Texts
	public GameObject plusFive, colorballGame, fireballGame, rainbowballGame;

	/// <summary>
	/// Used by ChestOpen. chest is the point every icon starts from, chestBar is the row the icons
	/// fan out along, and chestStar, chestLife, chestFireball and chestColorball are the icons
	/// themselves.
	/// </summary>
	[Header("---------------------------------CHEST GIFT-----------------------------------------------------")]

	public GameObject chestBar,chestLine, chest, chestStar, chestLife, chestFireball, chestColorball;

	/// <summary>
	/// Used by DailyReward. dailyMask is shown for the whole sequence and is also the point each
	/// reward icon starts from.
	/// </summary>
	[Header("---------------------------------DAILY REWARD------------------------------------------")]
	public GameObject dailyStar, dailyFireball, dailyColorball, dailyMask;

	[Header("--------------------------------------------REWARD GIFTS------------------------------------------")]
	public GameObject rewardStar, rewardLife, rewardFireball, rewardColorball;

	/// <summary>
	/// Used by BannerPurchaseComplete. The bannerStar, bannerLife, bannerFireball and
	/// bannerColorball icons start at the chosen shop banner. bannerMask is shown during the
	/// sequence and is also the value of banner before the lookup.
	/// </summary>
	[Header("--------------------------------------------------------------------------------------")]
	//Shops
	public GameObject bannerMask, bannerStar, bannerLife, bannerFireball, bannerColorball;


	/// <summary>
	/// Start repeats the Awake check, so it assigns the field only if it is still null by then. An
	/// existing instance is never replaced.
	/// </summary>
	private void Start()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	/// <summary>
	/// Awake runs before any Start, so the first InOutManager to wake claims instance, and any
	/// later one leaves it unchanged.
	/// </summary>
	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	/// <summary>
	/// Looks up the map level whose MapLevel.Number equals n and starts the star flight from it
	/// with starcount stars. If no level matches, nothing happens.
	/// </summary>
	public void starBoxAnim(int n,int starcount) {
		foreach (var item in LevelsMap._instance.GetMapLevels())
		{
			if (item.GetComponent<MapLevel>().Number == n)
			{
				// The break ends the search at the first matching level, so only one flight starts
				// even if two levels share a number.
				StartCoroutine(starBoxFly(item.gameObject, starcount));
				break;
			}
		}
	}
	/// <summary>
	/// Spawns up to three star prefabs at the level and flies them one after another into a row at
	/// camera height. It then pauses for a second and sends each star to starBox, counting it off
	/// in StarBoxManager as it lands. Afterwards it raises the level-box and star-box tutorials,
	/// once each, tracked in PlayerPrefs. A starcount of 0 or less spawns nothing, but the
	/// coroutine still waits and runs the tutorial checks.
	/// </summary>
	IEnumerator starBoxFly(GameObject item, int starcount)
	{
		// tmp is the gap between stars in the row: 0 for one star, 0.5 for two and 0.75 for three.
		// Any other count leaves it at 0.
		float tmp = 0;
		if (starcount == 1)
			tmp = 0;
		else if (starcount == 2)
			tmp = 0.5f;
		else if (starcount==3)
		{
			tmp =0.75f;
		}
		GameObject s1=null;
		GameObject s2= null;
		GameObject s3= null;
		float startTime;
		Vector3 startPos;
		float distCovered;
		AnimationCurve curveX,curveY;
		Vector3 targetPos;
		// Only i of 0, 1 and 2 spawns a star, so a count above 3 still produces three stars, all
		// stacked at camera centre because tmp is 0 for that count. Each star finishes its flight
		// before the next one is spawned.
		for (int i = 0; i < starcount; i++)
		{
			if (i == 0)
			{
				s1 = Instantiate(Resources.Load("Prefabs/inoutstar2")) as GameObject;
				s1.transform.position = item.transform.position;
				// The first star lands left of camera centre by tmp. With three stars and camera x
				// = 0, s1 goes to -0.75, s2 to s1.x + 0.75 = 0 and s3 to s2.x + 0.75 = 0.75. With
				// two stars, s1 goes to -0.5 and s2 to -0.5 + 2 × 0.5 = 0.5, so the row stays
				// centred.
				targetPos = new Vector3(Camera.main.transform.position.x-tmp, Camera.main.transform.position.y);
				
				// A Keyframe built from a time and a value has flat tangents, so each axis eases
				// in and out. Halfway in time (0.1 s of 0.2) the star is halfway along, and at
				// 0.05 s it has covered about 16 percent. Past the last key the curve holds its
				// end value.
				curveX = new AnimationCurve(new Keyframe(0, s1.transform.position.x),
				  new Keyframe(0.2f, targetPos.x));
				curveY = new AnimationCurve(new Keyframe(0, s1.transform.position.y),
				  new Keyframe(0.2f, targetPos.y));

				startTime = Time.time;
				startPos = s1.transform.position;
				distCovered =0;
				// The loop runs to 0.21, just past the 0.2 key, so the last position written is
				// the clamped end of the curve, exactly on the target. On a slow frame the star
				// can jump straight to the target.
				while (distCovered < 0.21f)
				{
					distCovered = Time.time - startTime;
					s1.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			else if (i == 1) {
				s2 = Instantiate(Resources.Load("Prefabs/inoutstar2")) as GameObject;
				s2.transform.position = item.transform.position;
				// s1 has already landed by this point, so its x is the settled anchor. For two
				// stars the gap is doubled, which mirrors s1 across camera centre.
				if (starcount==2)
					targetPos = new Vector3(s1.transform.position.x + tmp*2, Camera.main.transform.position.y);
				else
					targetPos = new Vector3(s1.transform.position.x + tmp, Camera.main.transform.position.y);
				{
					curveX = new AnimationCurve(new Keyframe(0, s2.transform.position.x),
					  new Keyframe(0.2f, targetPos.x));
					curveY = new AnimationCurve(new Keyframe(0, s2.transform.position.y),
					  new Keyframe(0.2f, targetPos.y));

					startTime = Time.time;
					startPos = s2.transform.position;
					distCovered = 0;
					while (distCovered < 0.21f)
					{
						distCovered = Time.time - startTime;
						s2.transform.position = new Vector3(
						  curveX.Evaluate(distCovered),
						  curveY.Evaluate(distCovered));
						yield return new WaitForEndOfFrame();
					}
				}

				
			} else if (i == 2) {
				s3 = Instantiate(Resources.Load("Prefabs/inoutstar2")) as GameObject;
				s3.transform.position = item.transform.position;
				// s3 anchors on s2, which has already landed, giving three evenly spaced stars.
				targetPos = new Vector3(s2.transform.position.x + tmp, Camera.main.transform.position.y);
				
				curveX = new AnimationCurve(new Keyframe(0, s3.transform.position.x),
				  new Keyframe(0.2f, targetPos.x));
				curveY = new AnimationCurve(new Keyframe(0, s3.transform.position.y),
				  new Keyframe(0.2f, targetPos.y));

				startTime = Time.time;
				startPos = s3.transform.position;
				distCovered = 0;
				while (distCovered < 0.21f)
				{
					distCovered = Time.time - startTime;
					s3.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}





		}
		// The whole row stays at camera height for one second before the stars leave for starBox.
		yield return new WaitForSeconds(1f);
		// Stars go to starBox in spawn order. Each null check skips the stars that were never
		// spawned when starcount was below 3.
		if(s1!=null)
		{
			targetPos = starBox.transform.position;
			curveX = new AnimationCurve(new Keyframe(0, s1.transform.position.x),
			  new Keyframe(0.2f, targetPos.x));
			curveY = new AnimationCurve(new Keyframe(0, s1.transform.position.y),
			  new Keyframe(0.2f, targetPos.y));

			startTime = Time.time;
			startPos = s1.transform.position;
			distCovered = 0;
			while (distCovered < 0.21f)
			{
				distCovered = Time.time - startTime;
				s1.transform.position = new Vector3(
				  curveX.Evaluate(distCovered),
				  curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}
			// Each landing plays the star sound, lowers StarBoxManager.lastEarnedStars by one and
			// refreshes its button before the icon is destroyed. The counter therefore drops once
			// for each star that actually arrives.
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.star);
			StarBoxManager.lastEarnedStars--;
			StarBoxManager.instance.updateButton();
			Destroy(s1);
		}
		if (s2 != null)
		{
			targetPos = starBox.transform.position;
			curveX = new AnimationCurve(new Keyframe(0, s2.transform.position.x),
			  new Keyframe(0.2f, targetPos.x));
			curveY = new AnimationCurve(new Keyframe(0, s2.transform.position.y),
			  new Keyframe(0.2f, targetPos.y));

			startTime = Time.time;
			startPos = s2.transform.position;
			distCovered = 0;
			while (distCovered < 0.21f)
			{
				distCovered = Time.time - startTime;
				s2.transform.position = new Vector3(
				  curveX.Evaluate(distCovered),
				  curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.star);
			StarBoxManager.lastEarnedStars--;
			StarBoxManager.instance.updateButton();
			Destroy(s2);
		}
		if (s3 != null)
		{
			targetPos = starBox.transform.position;
			curveX = new AnimationCurve(new Keyframe(0, s3.transform.position.x),
			  new Keyframe(0.2f, targetPos.x));
			curveY = new AnimationCurve(new Keyframe(0, s3.transform.position.y),
			  new Keyframe(0.2f, targetPos.y));

			startTime = Time.time;
			startPos = s3.transform.position;
			distCovered = 0;
			while (distCovered < 0.21f)
			{
				distCovered = Time.time - startTime;
				s3.transform.position = new Vector3(
				  curveX.Evaluate(distCovered),
				  curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.star);
			StarBoxManager.lastEarnedStars--;
			StarBoxManager.instance.updateButton();
			Destroy(s3);
		}

		// The level-box tutorial is raised only when lastOpenedLevel is 19. It shows when the
		// LevelBoxTutorial key is missing or 0, and the key is then set to 1 so it does not show
		// again.
		if(PlayerPrefs.GetInt("lastOpenedLevel")==19)
			{
			if (PlayerPrefs.HasKey("LevelBoxTutorial"))
			{
				if (PlayerPrefs.GetInt("LevelBoxTutorial") == 0)
				{
					LevelChestManager.instance.tutorial2.SetActive(true);
					PlayerPrefs.SetInt("LevelBoxTutorial", 1);
				}
			}
			else
			{
				LevelChestManager.instance.tutorial2.SetActive(true);
				PlayerPrefs.SetInt("LevelBoxTutorial", 1);
			}
		}

		// The first star-box tutorial follows the same once-only rule with StarBoxTutorial, moving
		// the key from missing or 0 to 1.
		if (PlayerPrefs.HasKey("StarBoxTutorial"))
		{
			if (PlayerPrefs.GetInt("StarBoxTutorial") == 0)
			{
				StarBoxManager.instance.tutorial.SetActive(true);
				PlayerPrefs.SetInt("StarBoxTutorial", 1);
			}
		}
		else
		{
			StarBoxManager.instance.tutorial.SetActive(true);
			PlayerPrefs.SetInt("StarBoxTutorial", 1);
		}
		// This check runs after the step above, so one call can show both tutorials. On a first
		// run with StarBoxCount at 20 or more, StarBoxTutorial goes from missing to 1 and then
		// straight to 2. GetInt returns 0 for a missing key, so StarBoxCount must really reach 20
		// before this fires.
		if(PlayerPrefs.GetInt("StarBoxCount") >= 20 && PlayerPrefs.GetInt("StarBoxTutorial") != 2)
		{
			StarBoxManager.instance.tutorial2.SetActive(true);
			PlayerPrefs.SetInt("StarBoxTutorial", 2);
			StarBoxManager.instance.openButton.SetActive(true);
			StarBoxManager.instance.closeButton.SetActive(false);
		}
	}
	/// <summary>
	/// Starts the reward display and, one second later through Invoke, grants exactly one item: a
	/// life when lfe is 1, otherwise a gem, whatever str, fball and cball hold. With a star to
	/// show, the gem arrives as that icon starts flying, not when it reaches starBar.
	/// </summary>
	public void startAnimationReward(int str, int lfe, int fball, int cball)
	{
		StartCoroutine(AnimationShowReward(str, lfe, fball, cball));
		if (lfe==1)
		{
			// Invoke finds the method by its name string, so these strings must stay in step with
			// the names giveRewardedHeart and giveRewardedStar.
			Invoke("giveRewardedHeart", 1);
		}
		else 
		{
			Invoke("giveRewardedStar", 1);
		}
	}

	/// <summary>
	/// Invoke target from startAnimationReward. It plays the star sound and adds one gem through
	/// InitScript.
	/// </summary>
	public void giveRewardedStar()
	{
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.star);
		InitScriptName.InitScript.Instance.AddGems(1);	
	}
	/// <summary>
	/// Invoke target for the lfe == 1 case. It plays the same star sound and adds one life.
	/// </summary>
	public void giveRewardedHeart()
	{
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.star);
		InitScriptName.InitScript.Instance.AddLife(1);
	}

	/// <summary>
	/// Launches AnimationShowRewardedGame. That coroutine ends by calling GotoMap on
	/// RewardMenuGift, so the menu must exist under Canvas.
	/// </summary>
	public void startAnimationRewardedGame(int infinitive, int rainbow, int venn, int ivy, int lava, int rocket, int eagle)
	{
		StartCoroutine(AnimationShowRewardedGame(infinitive, rainbow, venn, ivy, lava, rocket, eagle));
		
	}
	public void startAnimationChest(int str, int lfe, int fball, int cball)
	{
		StartCoroutine(AnimationShowChest(str, lfe, fball, cball));

	}
	public void startAnimationFacebook(int str, int lfe, int fball, int cball)
	{
		StartCoroutine(AnimationShowFacebook(str, lfe, fball, cball));

	}
	public void startAnimationInApp(int str, int lfe, int fball, int cball)
	{
		StartCoroutine(AnimationShowInApp(str, lfe, fball, cball));
	}

	/// <summary>
	/// Starts the banner purchase animation. See BannerPurchaseComplete for how life values pick
	/// the label.
	/// </summary>
	public void bannershow(int str, int lfe,int fbal,int cball){
		StartCoroutine(BannerPurchaseComplete(str, lfe, fbal, cball));

	}

	/// <summary>
	/// Starts the shop purchase animation for the pack child named n in the current buyer's shop.
	/// </summary>
	public void shopshow(int str,int lfe,string n)
	{
		StartCoroutine(ShopPurchaseComplete(str, lfe, n));
	}
	/// <summary>
	/// Flies a spinning star and then a heart from the named pack to starBar and lifeBar, each over
	/// 0.7 s, and closes the GemsShop panel at the end. star and life only switch each flight on or
	/// off; their size does not change what is shown.
	/// </summary>
	public IEnumerator ShopPurchaseComplete(int star, int life,string name)
	{
		GameObject shop;
		GameObject pack;
		int number=0;
		// A missing buyer key gives shop 0. The value is used as an index into Shops, so a buyer
		// value outside the list throws and the coroutine stops before any animation.
		if (PlayerPrefs.HasKey("buyer"))
			number = PlayerPrefs.GetInt("buyer");
		else
			number = 0;
		
		shop=ShopConditions.Instance.Shops[number];
		// Transform.Find matches a direct child by name, or a path, and returns null when nothing
		// matches. Reading gameObject then throws, so name must match a pack under that shop.
		pack = shop.transform.Find(name).gameObject;
		if (star > 0)
		{
			// The pack's position is read once into the curves, so the icon heads from where the
			// pack was at the start even if the pack later moves.
			Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, pack.transform.position.x),
				new Keyframe(0.7f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, pack.transform.position.y),
				new Keyframe(0.7f, targetPos.y));

			float startTime = Time.time;
			Vector3 startPos = pack.transform.position;
			float distCovered = 0;
			// The prefab spawns wherever it was authored, but the loop sets its position before
			// the first yield, so it is never drawn there.
			GameObject starIcon = Instantiate(Resources.Load("Prefabs/inoutstar2")) as GameObject;
			while (distCovered < 0.71f)
			{
				distCovered = Time.time - startTime;
				starIcon.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));
				// The spin is 5 degrees per frame, so its speed follows the frame rate: about 300
				// degrees a second at 60 fps.
				starIcon.transform.Rotate(Vector3.back * 5);

				yield return new WaitForEndOfFrame();
			}
			Destroy(starIcon);

		}
		if (life > 0)
		{
			Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, pack.transform.position.x),
				new Keyframe(0.7f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, pack.transform.position.y),
				new Keyframe(0.7f, targetPos.y));

			float startTime = Time.time;
			Vector3 startPos = pack.transform.position;
			float distCovered = 0;
			GameObject hearth = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			while (distCovered < 0.71f)
			{
				distCovered = Time.time - startTime;
				hearth.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));
				hearth.transform.Rotate(Vector3.back * 5);

				yield return new WaitForEndOfFrame();
			}
			Destroy(hearth);

		}
		// GameObject.Find only finds active objects, so Canvas must be active. Transform.Find then
		// reaches GemsShop even if it is already hidden.
		GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the bought items at the current buyer's banner. Star and life icons wait a second
	/// there and then fly to starBar and lifeBar, while fireball and colorball icons are only shown
	/// for a second. bannerMask stays active for the whole run and is hidden at the end along with
	/// GemsShop.
	/// </summary>
	public IEnumerator BannerPurchaseComplete(int star, int life, int fireball, int colorball){
		int number = 0;
		// A "buyer" value of 0 or less leaves number at 0. The banner of that buyer tier is the
		// origin of the flight.
		if (PlayerPrefs.HasKey("buyer") && PlayerPrefs.GetInt("buyer") > 0)
			number = PlayerPrefs.GetInt("buyer");
		// bannerMask is made active before the lookup, and it is also the value banner keeps if
		// the lookup is never reached.
		bannerMask.SetActive(true);
		GameObject banner = bannerMask;
		// A failure is rethrown, so the coroutine stops with bannerMask still active.
		try
		{ banner = ShopConditions.Instance.Banners[number]; }
		catch
		{
			banner = bannerMask;
			throw;

		}
		// The rewards run in turn, so with all four present the run lasts about 1.6 + 1.6 + 1 + 1
		// seconds, plus a frame or so per step.
		if (star > 0)
		{
			Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
			// The icon is moved to the banner before it appears, so it never shows at its resting
			// place from an earlier run.
			bannerStar.transform.position = banner.transform.position;
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, banner.transform.position.x),
				new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, banner.transform.position.y),
				new Keyframe(0.5f, targetPos.y));

			GameObject starIcon = bannerStar;
			starIcon.SetActive(true);
			// Shows the amount as "+N": a star value of 30 gives "+30".
			starIcon.transform.Find("Text").GetComponent<Text>().text = "+" + star.ToString();

			// The icon is held at the banner for one second before it flies.
			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			Vector3 startPos = banner.transform.position;
			float distCovered = 0;
			// The loop limit of 0.6 exceeds the 0.5 key, so the last frame clamps the icon onto
			// starBar.
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
				starIcon.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));

				yield return new WaitForEndOfFrame();
			}
			starIcon.SetActive(false);

		}
		if (life > 0)
		{
			Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, banner.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, banner.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));

			bannerLife.transform.position = banner.transform.position;
			GameObject hearth = bannerLife;
			// life values 99 to 104 set the label under etiket to the translations of "2 hrs", "4
			// hrs", "6 hrs", "8 hrs", "12 hrs" and "24 hrs", in that order. Any other value leaves
			// the label's existing text. This table differs from the ones in AnimationShowChest
			// and ChestOpen, so the same number can show a different label in each.
			if (life == 99)
			{
				hearth.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");
			}
			else if (life == 100)
			{
				hearth.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");
			}
			else if (life == 101)
			{
				hearth.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");
			}
			else if (life == 102)
			{
				hearth.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("8 hrs");
			}
			else if (life == 103)
			{
				hearth.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");
			}
			else if (life == 104)
			{
				hearth.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("24 hrs");
			}
			// The heart is activated only after its label is set and it has been moved to the
			// banner. It is then held for one second, like the star.
			hearth.SetActive(true);

			yield return new WaitForSeconds(1);
			float startTime = Time.time;
			Vector3 startPos = banner.transform.position;
			float distCovered = 0;
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
				hearth.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}
			hearth.SetActive(false);
		}

		// The fireball icon does not move. The loop only keeps it visible at the banner for one
		// second before hiding it.
		if (fireball > 0)
		{
			float startTime = Time.time;
			Vector3 startPos = banner.transform.position;
			float distCovered = 0;
			bannerFireball.transform.position = banner.transform.position;
			GameObject fb = bannerFireball;
			fb.transform.Find("Count").GetComponent<Text>().text = "+" + fireball.ToString();
			fb.transform.position = startPos;
			fb.SetActive(true);
			// Waits one second of game time, frame by frame. The colorball block below does the
			// same.
			while (distCovered < 1f)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			fb.SetActive(false);


		}
		if (colorball > 0){
			float startTime = Time.time;
			Vector3 startPos = banner.transform.position;
			float distCovered = 0;
			bannerColorball.transform.position = banner.transform.position;
			GameObject cb = bannerColorball;
			cb.transform.Find("Count").GetComponent<Text>().text = "+" + colorball.ToString();
			cb.transform.position = startPos;
			cb.gameObject.SetActive(true);
			while (distCovered < 1f)
			{
				distCovered = Time.time - startTime;
				yield return new WaitForEndOfFrame();

			}
			cb.SetActive(false);

		}
		// Once all icons are done, the shop panel and bannerMask close together.
		GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(false);
		bannerMask.SetActive(false);
	}
    /// <summary>
    /// Shows rewards one kind at a time at camera centre behind maskAnim. Star and life icons show
    /// for a second and then fly to starBar and lifeBar; fireball and colorball icons show for a
    /// second in place. Each part runs only if its count is positive and its object is assigned. In
    /// the mapReward scene the coroutine then sends RewardMenuGift back to the map.
    /// </summary>
    public IEnumerator AnimationShowReward(int star, int life, int fireball, int colorball)
    {
		if (maskAnim != null)
		{
			maskAnim.SetActive(true);
		}
		if (star > 0 && starAnim != null)
		{

			// The two-argument Vector3 sets z to 0, so the icon sits in the z = 0 plane whatever
			// the camera's depth.
			starAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			starAnim.SetActive(true);
			starAnim.transform.Find("Count").GetComponent<Text>().text = "+" + star.ToString();


			// A one-second hold at camera centre, so the amount can be read before the flight.
			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			// Without starBar the icon skips the flight and is hidden right after the hold.
			if (starBar != null)
			{
				Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, starAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, starAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				// The loop runs to 0.51, past the 0.5 key, so the last frame clamps the icon onto
				// starBar.
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					starAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			// The icon is hidden on arrival. When started through startAnimationReward, the gem
			// itself comes from giveRewardedStar.
			starAnim.SetActive(false);
		}
		 // The life branch starts only after the star branch ends, so with both present the heart
		 // appears about 1.5 s after the star.
		 if (life > 0 && lifeAnim != null)
		{
			lifeAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			lifeAnim.SetActive(true);
			// life values 98 to 106 set Count (1) to a duration translation: 98 "1 hrs", 99 "2
			// hrs", 100 "4 hrs", 101 "6 hrs", 102 "8 hrs", 103 "12 hrs", 104 "24 hrs", 105 "3 hrs"
			// and 106 "10 hrs". Any other value goes to the Count child instead, as "+N"; 3 gives
			// "+3".
			if (life == 99)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");
			}
			else if (life == 100)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");
			}
			else if (life == 101)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");
			}
			else if (life == 102)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("8 hrs");
			}
			else if (life == 103)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");
			}
			else if (life == 104)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("24 hrs");
			}
			else if (life == 98)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("1 hrs");
			}
			else if (life == 105)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("3 hrs");
			}
			else if (life == 106)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("10 hrs");
			}
			else
			{
				// Plain amounts use Count and durations use Count (1), so the lifeAnim object
				// needs both children.
				lifeAnim.transform.Find("Count").GetComponent<Text>().text = "+" + life.ToString();
			}

			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			if (lifeBar != null)
			{
				Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, lifeAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, lifeAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					lifeAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			lifeAnim.SetActive(false);
		}

		 // Fireball and colorball icons appear at camera centre for one second with "+N" and are
		 // then hidden. They never fly.
		 if (fireball > 0 && fireballAnim != null)
		{
			fireballAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			fireballAnim.SetActive(true);
			fireballAnim.transform.Find("Count").GetComponent<Text>().text = "+" + fireball.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			fireballAnim.SetActive(false);
		}

		 if (colorball > 0 && colorballAnim != null)
		{
			colorballAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			colorballAnim.SetActive(true);
			colorballAnim.transform.Find("Count").GetComponent<Text>().text = "+" + colorball.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			colorballAnim.SetActive(false);
		}

		// Only the scene named mapReward leaves through GotoMap here. In other scenes the
		// coroutine just clears the mask.
		if (SceneManager.GetActiveScene().name == "mapReward")
		{
			GameObject.Find("Canvas").transform.Find("RewardMenuGift").GetComponent<RewardManager>().GotoMap();
		}

		// The mask is hidden only after every part has finished.
		if (maskAnim != null)
		{
			maskAnim.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.1f);
		
	}
	/// <summary>
	/// Shows maskAnim, then holds the star count at camera centre for one second and flies it to
	/// starBar if that is set. This is the same star sequence as in AnimationShowReward.
	/// </summary>
	public IEnumerator AnimationShowVideo(int star, int life, int fireball, int colorball)
	{
		if (maskAnim != null)
		{
			maskAnim.SetActive(true);
		}
		if (star > 0 && starAnim != null)
		{

			starAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			starAnim.SetActive(true);
			starAnim.transform.Find("Count").GetComponent<Text>().text = "+" + star.ToString();


			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			if (starBar != null)
			{
				Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, starAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, starAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					starAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			starAnim.SetActive(false);
		}
	}

	/// <summary>
	/// Works like AnimationShowReward but uses its own table of life codes and has no scene check
	/// at the end. Star and life fly to their bars, while fireball and colorball show in place for
	/// a second.
	/// </summary>
	public IEnumerator AnimationShowChest(int star, int life, int fireball, int colorball)
	{
		if (maskAnim != null)
		{
			maskAnim.SetActive(true);
		}
		if (star > 0 && starAnim != null)
		{

			starAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			starAnim.SetActive(true);
			starAnim.transform.Find("Count").GetComponent<Text>().text = "+" + star.ToString();


			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			if (starBar != null)
			{
				Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, starAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, starAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					starAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			starAnim.SetActive(false);
		}
		if (life > 0 && lifeAnim != null)
		{

			lifeAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			lifeAnim.SetActive(true);
			// This table maps the even codes 102 to 112 to "2 hrs" up to "12 hrs" in steps of two,
			// and 6005 and 6010 to "5 mins" and "10 mins". Every other value is written as "+N" to
			// the same Count (1) child, unlike AnimationShowReward, which uses Count for plain
			// amounts.
			if (life == 102)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");
			}
			else if (life == 104)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");
			}
			else if (life == 106)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");
			}
			else if (life == 108)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("8 hrs");
			}
			else if (life == 110)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("10 hrs");
			}
			else if (life == 112)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");
			}
			else if (life == 6005)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("5 mins");
			}
			else if (life == 6010)
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("10 mins");
			}
			else
			{
				lifeAnim.transform.Find("Count (1)").GetComponent<Text>().text = "+" + life.ToString();
			}
			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			if (lifeBar != null)
			{
				Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, lifeAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, lifeAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					lifeAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			lifeAnim.SetActive(false);
		}

		if (fireball > 0 && fireballAnim != null)
		{
			fireballAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			fireballAnim.SetActive(true);
			fireballAnim.transform.Find("Count").GetComponent<Text>().text = "+" + fireball.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			fireballAnim.SetActive(false);
		}

		if (colorball > 0 && colorballAnim != null)
		{
			colorballAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			colorballAnim.SetActive(true);
			colorballAnim.transform.Find("Count").GetComponent<Text>().text = "+" + colorball.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			colorballAnim.SetActive(false);
		}
	}

	/// <summary>
	/// Runs the star-count sequence only, with the same steps as AnimationShowVideo: a hold at
	/// camera centre, then a flight to starBar.
	/// </summary>
	public IEnumerator AnimationShowInApp(int star, int life, int fireball, int colorball)
	{
		if (maskAnim != null)
		{
			maskAnim.SetActive(true);
		}
		if (star > 0 && starAnim != null)
		{

			starAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			starAnim.SetActive(true);
			starAnim.transform.Find("Count").GetComponent<Text>().text = "+" + star.ToString();


			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			if (starBar != null)
			{
				Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, starAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, starAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					starAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			starAnim.SetActive(false);
		}
	}
	/// <summary>
	/// Runs the same star sequence as AnimationShowInApp, for the Facebook reward path.
	/// </summary>
	public IEnumerator AnimationShowFacebook(int star, int life, int fireball, int colorball)
	{
		if (maskAnim != null)
		{
			maskAnim.SetActive(true);
		}
		if (star > 0 && starAnim != null)
		{

			starAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			starAnim.SetActive(true);
			starAnim.transform.Find("Count").GetComponent<Text>().text = "+" + star.ToString();


			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			if (starBar != null)
			{
				Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, starAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, starAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					starAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			starAnim.SetActive(false);
		}
	}
	/// <summary>
	/// Shows the rewards of a rewarded game one kind at a time at camera centre. The infinitive
	/// amount holds for a second and then flies to lifeBar, while each of the six booster amounts
	/// is shown in place for one second. At the end the coroutine calls GotoMap on RewardMenuGift.
	/// </summary>
	public IEnumerator AnimationShowRewardedGame(int infinitive, int rainbow, int venn, int ivy, int lava, int rocket, int eagle)
    {
		if (maskAnim != null)
		{
			maskAnim.SetActive(true);
		}
		if (infinitive > 0 && infinitiveAnim != null)
		{

			infinitiveAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			infinitiveAnim.SetActive(true);
			// Codes 102 to 112, in steps of two, set Count (1) to "2 hrs" through "12 hrs". Other
			// values go to Count as "+N".
			if (infinitive == 102)
			{
				infinitiveAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");
			}
			else if (infinitive == 104)
			{
				infinitiveAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");
			}
			else if (infinitive == 106)
			{
				infinitiveAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");
			}
			else if (infinitive == 108)
			{
				infinitiveAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("8 hrs");
			}
			else if (infinitive == 110)
			{
				infinitiveAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("10 hrs");
			}
			else if (infinitive == 112)
			{
				infinitiveAnim.transform.Find("Count (1)").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");
			}
			else
			{
				infinitiveAnim.transform.Find("Count").GetComponent<Text>().text = "+" + infinitive.ToString();
			}
			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			// The infinitive icon lands on lifeBar, not starBar. Without lifeBar it is hidden
			// right after the hold.
			if (lifeBar != null)
			{
				Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
				AnimationCurve curveX = new AnimationCurve(new Keyframe(0, infinitiveAnim.transform.position.x),
				  new Keyframe(0.5f, targetPos.x));
				AnimationCurve curveY = new AnimationCurve(new Keyframe(0, infinitiveAnim.transform.position.y),
				  new Keyframe(0.5f, targetPos.y));
				while (distCovered < 0.51f)
				{
					distCovered = Time.time - startTime;
					infinitiveAnim.transform.position = new Vector3(
					  curveX.Evaluate(distCovered),
					  curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
				}
			}
			infinitiveAnim.SetActive(false);
		}

		// The booster blocks run in this fixed order at about one second each, so with all six
		// present they take about six seconds after the infinitive part.
		if (rainbow> 0 && rainbowAnim != null)
		{
			rainbowAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			rainbowAnim.SetActive(true);
			rainbowAnim.transform.Find("Count").GetComponent<Text>().text = "+" + rainbow.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			rainbowAnim.SetActive(false);
		}

		if (venn > 0 && vennAnim != null)
		{
			vennAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			vennAnim.SetActive(true);
			vennAnim.transform.Find("Count").GetComponent<Text>().text = "+" + venn.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			vennAnim.SetActive(false);
		}

		if (ivy > 0 && ivyAnim != null)
		{
			ivyAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			ivyAnim.SetActive(true);
			ivyAnim.transform.Find("Count").GetComponent<Text>().text = "+" + ivy.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			ivyAnim.SetActive(false);
		}

		if (lava > 0 && lavaAnim != null)
		{
			lavaAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			lavaAnim.SetActive(true);
			lavaAnim.transform.Find("Count").GetComponent<Text>().text = "+" + lava.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			lavaAnim.SetActive(false);
		}

		if (rocket > 0 && rocketAnim != null)
		{
			rocketAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			rocketAnim.SetActive(true);
			rocketAnim.transform.Find("Count").GetComponent<Text>().text = "+" + rocket.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			rocketAnim.SetActive(false);
		}

		if (eagle > 0 && eagleAnim != null)
		{
			eagleAnim.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			eagleAnim.SetActive(true);
			eagleAnim.transform.Find("Count").GetComponent<Text>().text = "+" + eagle.ToString();

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;
				yield return new WaitForEndOfFrame();
			}
			eagleAnim.SetActive(false);
		}
		

		// GotoMap is called here in every scene, so RewardMenuGift must exist under an active
		// Canvas. Transform.Find still reaches it when it has been hidden, as rewardedGameWin
		// does.
		GameObject.Find("Canvas").transform.Find("RewardMenuGift").GetComponent<RewardManager>().GotoMap();

		// When the loaded scene has build index 9, GotoMap runs a second time.
		if (Application.loadedLevel == 9)
		{
			GameObject.Find("Canvas").transform.Find("RewardMenuGift").GetComponent<RewardManager>().GotoMap();
		}
		if (maskAnim != null)
		{
			maskAnim.SetActive(false);
		}
		yield return new WaitForSeconds(0.1f);

	}

	/// <summary>
	/// The icons fan out along chestBar, evenly spaced and centred. For 2 items the slots are barX
	/// - 0.5 and barX + 0.5. For 3 items they are barX - 1.5, barX and barX + 1.5. For 4 items they
	/// are barX - 1.5, barX - 0.5, barX + 0.5 and barX + 1.5.
	/// </summary>
	public IEnumerator ChestOpen(int star, int life, int fireball, int colorball){

		// counter counts how many of the four rewards are positive, from 0 to 4, and picks the row
		// layout. counter2 is the next free slot in that row as icons are placed.
		int counter = 0;
		int counter2 = 0;
		float startX=0;
		float incCount=0;
        if (star>0)
        {
			counter++;
        }
        if (life > 0)
        {
			counter++;
		}
		
		if (fireball > 0)
		{
			counter++;
		}
		
		if (colorball > 0)
		{
			counter++;
		}


		// With counter at 0 no branch matches and startX and incCount stay 0. Nothing flies in
		// that case, because every reward block below is skipped too.
		if (counter==1)
		{
			startX = chestBar.transform.position.x;
			incCount = 0;
        }
		else if (counter == 2)
		{
			startX = chestBar.transform.position.x - 0.5f;
			incCount =  1f;
        }
		else if (counter == 3)
		{
			startX = chestBar.transform.position.x - 1.5f;
			incCount = 1.5f;

		}
		else if (counter == 4)
		{
			startX = chestBar.transform.position.x - 1.5f;
			incCount = 1f;
		}
		// A one-second pause before the first icon leaves the chest.
		float strttime = Time.time;
		float timecount = 0;
		while (timecount < 1f)
		{
			timecount = Time.time - strttime;
			yield return new WaitForEndOfFrame();
		}

		// The star, when present, always takes the first slot at startX.
		if (star > 0)
        {
			GameObject StarChest = chestStar;
			StarChest.gameObject.SetActive(true);
			StarChest.transform.position = chest.transform.position;
			StarChest.transform.localScale = new Vector3(0, 0, 0);
			Vector3 targetPos = chestBar.transform.position;
			StarChest.transform.Find("Text").GetComponent<Text>().text = "+"+star.ToString();
			// With star, fireball and colorball on a bar at x = 0, the star goes to -1.5, the
			// fireball to -1.5 + 1.5 = 0 and the colorball to -1.5 + 3 = 1.5.
			if (counter2 == 0)
			{
				targetPos = new Vector3(startX, chestBar.transform.position.y);
				counter2++;
			}
			
			// The gift sound plays as each icon leaves the chest, so several rewards give one
			// sound per icon, spaced by the 0.6 s flights.
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.gift);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, chest.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, chest.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));

			float startTime = Time.time;
			Vector3 startPos = chest.transform.position;
			float distCovered = 0;
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
				StarChest.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}

		}

		// Life can only take the first or second slot, since only the star can come before it.
		if (life > 0)
		{
			GameObject LifeChest = chestLife;
			// This is the table from AnimationShowReward (98 to 106) plus 6005 and 6010 for "5
			// mins" and "10 mins", written under etiket/Text. Other values leave the label as it
			// was; no "+N" is written for life here.
			if (life == 99)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("2 hrs");
			}
			else if (life == 100)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("4 hrs");
			}
			else if (life == 101)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("6 hrs");
			}
			else if (life == 102)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("8 hrs");
			}
			else if (life == 103)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("12 hrs");
			}
			else if (life == 104)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("24 hrs");
			}
			else if (life == 98)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("1 hrs");
			}
			else if (life == 105)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("3 hrs");
			}
			else if (life == 106)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("10 hrs");
			}
			else if (life == 6005)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("5 mins");
			}
			else if (life == 6010)
			{
				LifeChest.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = Lean.LeanLocalization.GetTranslationText("10 mins");
			}
			
			LifeChest.gameObject.SetActive(true);
			LifeChest.transform.position = chest.transform.position;
			Vector3 targetPos = chestBar.transform.position;
			if (counter2 == 0)
			{
				targetPos = new Vector3(startX, chestBar.transform.position.y);
				counter2++;
			}
			else if (counter2 == 1)
			{
				targetPos = new Vector3(startX + incCount, chestBar.transform.position.y);
				counter2++;
			}
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.gift);

			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, chest.transform.position.x),
  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, chest.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));

			float startTime = Time.time;
			Vector3 startPos = chest.transform.position;
			float distCovered = 0;
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
				LifeChest.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}
		}

		if (fireball > 0)
		{
			GameObject FireballChest = chestFireball;
			FireballChest.gameObject.SetActive(true);
			Vector3 targetPos = chestBar.transform.position;
			FireballChest.transform.Find("Text").GetComponent<Text>().text = "+" + fireball.ToString();
			// Fireball can fill slots 0 to 2, depending on how many rewards come before it.
			if (counter2 == 0)
			{
				targetPos = new Vector3(startX, chestBar.transform.position.y);
				counter2++;
			}else if (counter2==1)
			{
				targetPos = new Vector3(startX + incCount, chestBar.transform.position.y);
				counter2++;
			}
			else if (counter2 == 2)
			{
				targetPos = new Vector3(startX + (incCount*2), chestBar.transform.position.y);
				counter2++;
			}
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.gift);

			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, chest.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, chest.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));

			float startTime = Time.time;
			Vector3 startPos = chest.transform.position;
			float distCovered = 0;
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
					FireballChest.transform.position = new Vector3(
					curveX.Evaluate(distCovered),
					curveY.Evaluate(distCovered));
					yield return new WaitForEndOfFrame();
			}

		}

		// Colorball always comes last, so it takes whichever slot is left, from 0 to 3. Slot 3 is
		// reached only when all four rewards are present, and it needs no increment because
		// nothing follows.
		if (colorball > 0)
		{
			GameObject ColorballChest = chestColorball;
			ColorballChest.gameObject.SetActive(true);
			Vector3 targetPos = chestBar.transform.position;
			ColorballChest.transform.Find("Text").GetComponent<Text>().text = "+" + colorball.ToString();
			if (counter2 == 0)
			{
				targetPos = new Vector3(startX, chestBar.transform.position.y);
				counter2++;
			}
			else if (counter2 == 1)
			{
				targetPos = new Vector3(startX + incCount, chestBar.transform.position.y);
				counter2++;
			}
			else if (counter2 == 2)
			{
				targetPos = new Vector3(startX + (incCount * 2), chestBar.transform.position.y);
				counter2++;
			}
			else if (counter2 == 3)
			{
				targetPos = new Vector3(startX + (incCount * 3), chestBar.transform.position.y);
			}
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.gift);

			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, chest.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, chest.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));
			float startTime = Time.time;
			Vector3 startPos = chest.transform.position;
			float distCovered = 0;
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
				ColorballChest.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}

		}
		// The icons stay active at their slots when the coroutine ends.
		yield return new WaitForSeconds(0.1f);

	}

	/// <summary>
	/// Flies hearts from the shop entry that matches lifeCount to lifeBar: two or five staggered
	/// hearts, or one unlimited heart for 99. Any other count spawns nothing. In every case the
	/// LiveShop panel is closed at the end.
	/// </summary>
	public IEnumerator LiveShop(int lifeCount)
	{
		if (lifeCount == 2)
		{
			GameObject hearth1 = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			GameObject hearth2 = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			hearth1.transform.position = twolife.transform.position;
			hearth2.transform.position = twolife.transform.position;
			float startTime = Time.time;
			float distCovered = 0;
			Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, twolife.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, twolife.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));
			// Both hearts share one curve, and the second reads it 0.2 s late. At 0.5 s heart1 has
			// reached lifeBar while heart2 is at its 0.3 s point. Outside its window a heart keeps
			// its last position: at the source before the window, and on lifeBar after it, since
			// each window outlasts the 0.5 key.
			while (distCovered < 0.8f)
			{
				distCovered = Time.time - startTime;
				// Because the check is strictly greater than 0, a frame with no elapsed time
				// leaves heart1 at its spawn point, which is already the source.
				if (distCovered > 0 && distCovered < 0.6f)
				{
					hearth1.transform.position = new Vector3(
					curveX.Evaluate(distCovered),
					curveY.Evaluate(distCovered));
				}
				// heart2's shifted time passes the 0.5 key at 0.7 s, so at normal frame rates it
				// is already on lifeBar before the loop ends at 0.8 s.
				if (distCovered > 0.2f && distCovered < 0.8f)
				{
					hearth2.transform.position = new Vector3(
					curveX.Evaluate(distCovered- 0.2f),
					curveY.Evaluate(distCovered-0.2f));
				}
				yield return new WaitForEndOfFrame();
			}
			Destroy(hearth1);
			Destroy(hearth2);
		
		}
		else if (lifeCount == 5)
		{
			GameObject hearth1 = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			GameObject hearth2 = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			GameObject hearth3 = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			GameObject hearth4 = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			GameObject hearth5 = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
			hearth1.transform.position = fivelife.transform.position;
			hearth2.transform.position = fivelife.transform.position;
			hearth3.transform.position = fivelife.transform.position;
			hearth4.transform.position = fivelife.transform.position;
			hearth5.transform.position = fivelife.transform.position;


			float startTime = Time.time;
			float distCovered = 0;
			Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, fivelife.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, fivelife.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));
			// The five hearts start 0.2 s apart: heart n moves between 0.2(n-1) and 0.2(n-1) + 0.6
			// seconds. The last one leaves at 0.8 s, the loop ends at 1.4 s, and all five are
			// destroyed together afterwards.
			while (distCovered < 1.4f)
			{
				distCovered = Time.time - startTime;
				if (distCovered > 0 && distCovered < 0.6f)
				{
					hearth1.transform.position = new Vector3(
					curveX.Evaluate(distCovered),
					curveY.Evaluate(distCovered));
				}
				if (distCovered > 0.2f && distCovered < 0.8f)
				{
					hearth2.transform.position = new Vector3(
					curveX.Evaluate(distCovered-0.2f),
					curveY.Evaluate(distCovered-0.2f));
				}
				if (distCovered > 0.4f && distCovered < 1f)
				{
					hearth3.transform.position = new Vector3(
					curveX.Evaluate(distCovered - 0.4f),
					curveY.Evaluate(distCovered - 0.4f));
				}
				if (distCovered > 0.6f && distCovered < 1.2f)
				{
					hearth4.transform.position = new Vector3(
					curveX.Evaluate(distCovered - 0.6f),
					curveY.Evaluate(distCovered - 0.6f));
				}
				if (distCovered > 0.8f && distCovered < 1.4f)
				{
					hearth5.transform.position = new Vector3(
					curveX.Evaluate(distCovered - 0.8f),
					curveY.Evaluate(distCovered - 0.8f));
				}
				yield return new WaitForEndOfFrame();
			}
			Destroy(hearth1);
			Destroy(hearth2);
			Destroy(hearth3);
			Destroy(hearth4);
			Destroy(hearth5);

		}
		else if (lifeCount == 99)
		{
			// The unlimited heart uses its own prefab and flies alone from unlimitedlife.
			GameObject hearthunlimited = Instantiate(Resources.Load("Prefabs/HeartIconUnlimited")) as GameObject;
			hearthunlimited.transform.position = unlimitedlife.transform.position;
			float startTime = Time.time;
			float distCovered = 0;
			Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, unlimitedlife.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, unlimitedlife.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
				
					hearthunlimited.transform.position = new Vector3(
					curveX.Evaluate(distCovered),
					curveY.Evaluate(distCovered));

				yield return new WaitForEndOfFrame();
			}
			Destroy(hearthunlimited);
		}
		// LiveShop closes for every lifeCount, including values that spawned no hearts.
		GameObject.Find("Canvas").transform.Find("LiveShop").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Shows one daily reward over dailyMask and refreshes the daily rewards screen when done.
	/// rewardType must match "Star", "Fireball", "Colorball" or "UnLimited" exactly, case included.
	/// Any other string only shows and hides the mask before UpdateUI.
	/// </summary>
	public IEnumerator DailyReward(string rewardType, int count)
	{
		dailyMask.SetActive(true);
		// Only the star reward sets its count and flies: it holds for one second at the mask and
		// then goes to starBar.
		if (rewardType == "Star")
		{
			dailyStar.transform.position = dailyMask.transform.position;
			dailyStar.SetActive(true);
			dailyStar.transform.Find("Count").GetComponent<Text>().text = "+" + count.ToString();
			yield return new WaitForSeconds(1);

			float startTime = Time.time;
			float distCovered = 0;
			Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
			AnimationCurve curveX = new AnimationCurve(new Keyframe(0, dailyStar.transform.position.x),
			  new Keyframe(0.5f, targetPos.x));
			AnimationCurve curveY = new AnimationCurve(new Keyframe(0, dailyStar.transform.position.y),
			  new Keyframe(0.5f, targetPos.y));
			while (distCovered < 0.6f)
			{
				distCovered = Time.time - startTime;
				dailyStar.transform.position = new Vector3(
				curveX.Evaluate(distCovered),
				curveY.Evaluate(distCovered));
				yield return new WaitForEndOfFrame();
			}
			dailyStar.SetActive(false);



		}

		// Fireball and colorball rewards are shown for one second at the mask without touching
		// their count text.
		if (rewardType == "Fireball")
		{
			dailyFireball.transform.position = dailyMask.transform.position;
			dailyFireball.SetActive(true);
			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			dailyFireball.SetActive(false);
		}
		if (rewardType == "Colorball")
		{
			dailyColorball.transform.position = dailyMask.transform.position;
			dailyColorball.SetActive(true);
			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			dailyColorball.SetActive(false);
		}

		// The UnLimited reward reuses the dailyFireball object. Its count text is set to "+N" only
		// when count is 10, 15 or 20; any other count keeps the previous text.
		if (rewardType == "UnLimited")
		{
			if (count==10)
            {
				dailyFireball.transform.Find("Count").GetComponent<Text>().text = "+"+count.ToString();

			}
			else if (count == 15)
			{
				dailyFireball.transform.Find("Count").GetComponent<Text>().text = "+" + count.ToString();

			}
			else if (count == 20)
			{
				dailyFireball.transform.Find("Count").GetComponent<Text>().text = "+" + count.ToString();

			}
			dailyFireball.transform.position = dailyMask.transform.position;
			dailyFireball.SetActive(true);
			
			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			dailyFireball.SetActive(false);
		}

		// UpdateUI runs only after the mask is hidden, and DailyRewardsInterface.instance must be
		// set by then.
		dailyMask.SetActive(false);
		DailyRewardsInterface.instance.UpdateUI();
		yield return new WaitForSeconds(0.1f);

	}

	/// <summary>
	/// Spawns a star prefab on the level-complete menu at the given star's position, spins it to
	/// starBar over 0.5 s and destroys it.
	/// </summary>
	public IEnumerator gameWin(GameObject star)
	{
		GameObject winStar = Instantiate(Resources.Load("Prefabs/inoutstar")) as GameObject;
		// Parenting under MenuComplete puts the icon in that menu's hierarchy, and the 0.4 scale
		// set next is local to it. SetParent keeps the world position, and the position is set
		// right after in any case.
		winStar.transform.SetParent(GameObject.Find("Canvas").transform.Find("MenuComplete").transform);
		winStar.transform.localScale =new Vector3(0.4f,0.4f,1f);
		winStar.transform.position = star.transform.position;
		winStar.SetActive(true);
		float startTime = Time.time;
		float distCovered = 0;
		Vector3 targetPos = new Vector3(starBar.transform.position.x, starBar.transform.position.y);
		AnimationCurve curveX = new AnimationCurve(new Keyframe(0, winStar.transform.position.x),
		  new Keyframe(0.5f, targetPos.x));
		AnimationCurve curveY = new AnimationCurve(new Keyframe(0, winStar.transform.position.y),
		  new Keyframe(0.5f, targetPos.y));
		// Uses the same ease and clamp as the other flights: a 0.5 s key with the loop running to
		// 0.6 s.
		while (distCovered < 0.6f)
		{
			distCovered = Time.time - startTime;
			winStar.transform.position = new Vector3(
			curveX.Evaluate(distCovered),
			curveY.Evaluate(distCovered));
			// The spin is 5 degrees per frame, so it follows the frame rate, as in
			// ShopPurchaseComplete.
			winStar.transform.Rotate(Vector3.back * 5);

			yield return new WaitForEndOfFrame();
		}
		Destroy(winStar);
		yield return new WaitForSeconds(0.1f);

	}

	/// <summary>
	/// Hides RewardMenuGift and starts AnimationShowRewardedGame as a separate coroutine. This
	/// coroutine ends after 0.1 s while the reward display keeps running.
	/// </summary>
	public IEnumerator rewardedGameWin(int infinitive, int rainbow, int venn, int ivy, int lava, int rocket, int eagle)
	{
		GameObject.Find("Canvas").transform.Find("RewardMenuGift").gameObject.SetActive(false);
		// The started coroutine later finds the hidden RewardMenuGift through Transform.Find,
		// which also returns inactive children, and calls GotoMap on it.
		StartCoroutine(AnimationShowRewardedGame(infinitive, rainbow, venn, ivy, lava, rocket, eagle));
		yield return new WaitForSeconds(0.1f);

	}

	/// <summary>
	/// Flies one spinning heart from the recieve object to lifeBar over 0.5 s and destroys it. No
	/// life is added here.
	/// </summary>
	public IEnumerator FBLife(GameObject recieve)
	{

		Vector3 targetPos = new Vector3(lifeBar.transform.position.x, lifeBar.transform.position.y);
		GameObject hearth = Instantiate(Resources.Load("Prefabs/HeartIcon1")) as GameObject;
		hearth.transform.position = recieve.transform.position;
		AnimationCurve curveX = new AnimationCurve(new Keyframe(0, hearth.transform.position.x),
		  new Keyframe(0.5f, targetPos.x));
		AnimationCurve curveY = new AnimationCurve(new Keyframe(0, hearth.transform.position.y),
		  new Keyframe(0.5f, targetPos.y));

		float startTime = Time.time;
		Vector3 startPos = hearth.transform.position;
		float distCovered = 0;
		while (distCovered < 0.6f)
		{
			distCovered = Time.time - startTime;
			hearth.transform.position = new Vector3(
			curveX.Evaluate(distCovered),
			curveY.Evaluate(distCovered));
			hearth.transform.Rotate(Vector3.back * 5);

			yield return new WaitForEndOfFrame();
		}
		Destroy(hearth);
		yield return new WaitForSeconds(0.1f);


	}

	/// <summary>
	/// Shows the in-game text for a booster at camera centre for 1.9 s, then hides it. boostType
	/// must be "+5", "Fireball", "Colorball" or "Rainbowball" exactly; anything else only waits 0.1
	/// s.
	/// </summary>
	public IEnumerator boosterBuy(string boostType)
	{

		if (boostType == "+5")
		{
			GameObject five = plusFive;
			five.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			five.SetActive(true);

			float startTime = Time.time;
			float distCovered = 0;
			// Time.time follows timeScale, so if the game is paused at timeScale 0 this loop does
			// not end and the text stays up. The same holds for every timed loop in this class.
			while (distCovered < 1.9f)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			five.SetActive(false);
		}
		else if (boostType == "Fireball")
		{
			GameObject fire = fireballGame;
			fire.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			fire.SetActive(true);

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1.9f)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			fire.SetActive(false);
		}
		else if (boostType == "Colorball")
		{
			GameObject color = colorballGame;
			color.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			color.SetActive(true);

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1.9f)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			color.SetActive(false);
		}
		else if (boostType == "Rainbowball")
		{
			GameObject rain = rainbowballGame;
			rain.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y);
			rain.SetActive(true);

			float startTime = Time.time;
			float distCovered = 0;
			while (distCovered < 1.9f)
			{
				distCovered = Time.time - startTime;

				yield return new WaitForEndOfFrame();
			}
			rain.SetActive(false);
		}
		yield return new WaitForSeconds(0.1f);

	}
}
