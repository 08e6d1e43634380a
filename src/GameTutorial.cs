/*
 * Shows the tutorial overlay for the level being played and switches the game between the tutorial
 * and playing states. Start reads the current level and turns on one popup, target, animation or
 * mask overlay, or hides this object after 0.1 s. OnEnable first hides every overlay, then shows a
 * follow-up mask step chosen by level and a PlayerPrefs flag, moving that flag forward. OnDisable
 * finishes the boost steps by removing their button highlights and advancing the flag again.
 * PullForward and PullBack move tagged balls and the line objects onto the "Ball" sorting layer
 * and back, sharing the balls and lines lists and the saved static layer names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using InitScriptName;

public class GameTutorial : MonoBehaviour
{
	public static GameTutorial Instance;

	/// <summary>
	/// Entries are picked by hard-coded index: PopupTutorial up to 6, TargetTutorial up to 9,
	/// AnimTutorial up to 8 and MaskTutorial up to 27. Every entry must be assigned, because
	/// OnEnable deactivates each one.
	/// </summary>
	[Header("Popup Tutorial Object")]
	public GameObject[] PopupTutorial;
	[Header("Target Tutorial Object")]
	public GameObject[] TargetTutorial;
	[Header("Anim Tutorial Object")]
	public GameObject[] AnimTutorial;
	[Header("Mask Tutorial Object")]
	public GameObject[] MaskTutorial;

	/// <summary>
	/// Parent objects that are switched on together with the array entry shown under them, and
	/// switched off in OnEnable.
	/// </summary>
	public GameObject Popup;
	public GameObject Target;
	public GameObject Anim;
	public GameObject Mask;

	/// <summary>
	/// MaskTutorial index of the mask Start opened for a coloured-ball step (1, 4, 9 or 12). It is
	/// 0 when no such mask is open, and Update acts only when it is above 0.
	/// </summary>
	static int tutoMask;
	/// <summary>
	/// Copied from mainscript.Instance.currentLevel in Start. Until then it holds 0, so no level
	/// check in OnEnable or OnDisable can match.
	/// </summary>
	int OpenLevel;

    public static int step = 0;

    /// <summary>
    /// Sorting layer of the first matched ball that PullForward saw. PullBack gives this one layer
    /// back to every matched ball.
    /// </summary>
    private static string ballsLayer;
    /// <summary>
    /// Sorting layer of the first child of "Line", saved by PullForward and applied to every line
    /// by PullBack.
    /// </summary>
    private static string linesLayer;

    /// <summary>
    /// Some of these are set in Start to the ball that carries a drag hint. The chosen ball is the
    /// last child of "-Ball" with the level's tag, because the list is searched after it is
    /// reversed.
    /// </summary>
    public GameObject ivyBall;
    public GameObject lavaBall;
    public GameObject rocketBall;
    public GameObject iceBall;
    public GameObject extraThreeBall;
    public GameObject crossLineBall;
    public GameObject woodBall;
    public GameObject dynamiteBall;

    /// <summary>
    /// Filled from the children of "-Ball" and "Line". Entries are only ever added in this class,
    /// never removed, so each call that fills them appends the children again.
    /// </summary>
    public List<GameObject> balls = new List<GameObject>();
    public List<GameObject> lines = new List<GameObject>();

	/// <summary>
	/// Picks the overlay for the current level. Levels with a target overlay hide this object after
	/// 3 s through TargetClose. Popup levels stay in the tutorial state until PopupClose. Unlisted
	/// levels, and some listed ones, hide it after 0.1 s through PlayingTutorial.
	/// </summary>
	void Start()
	{
		// Hides every active object tagged "UI" except the one named "GameTutorial" before any
		// overlay is shown.
		CloseOtherPopup();
		tutoMask = 0;
		// Tutorial state is the starting point. Cases that let the player act right away switch it
		// back to Playing.
		GamePlay.Instance.GameStatus = GameState.GameTutorial;
        OpenLevel = mainscript.Instance.currentLevel;
        // Pushes mainscript's dropDownTime half a second past now. TargetClose and PlayingTutorial
        // repeat this when the tutorial closes.
        mainscript.Instance.dropDownTime = Time.time + 0.5f;
		// Only the listed level numbers get an overlay. Any other level falls to default and
		// closes the tutorial 0.1 s later.
		switch (OpenLevel)
		{
			// Sets Playing directly, with the same effect as GameStatusPlaying, and leaves the
			// first animation overlay open.
			case 1:
				GamePlay.Instance.GameStatus = GameState.Playing;
				Anim.SetActive(true);
				AnimTutorial[0].SetActive(true);
				break;

			// The target hint stays on screen while the player plays. TargetClose hides the whole
			// object after 3 s.
			case 2:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[4].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			case 4:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[1].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			// PlayerPrefs.GetInt returns 0 for a key that was never set, so on a first run 0 != 4
			// and the mask step is shown. This class never writes 4 to the key, so whether the
			// step is skipped depends on the value written elsewhere.
			case 5:
                if (PlayerPrefs.GetInt("VendaTutorial") != 4)
                {
                    // Flag 1 means the first step was shown. OnEnable shows the next mask (index
                    // 2) for level 5 only when the flag reads 2, a value this class never writes.
                    PlayerPrefs.SetInt("VendaTutorial", 1);
                    Mask.SetActive(true);
                    MaskTutorial[1].SetActive(true);
                    tutoMask = 1;
                    // Raises up to 21 yellow balls and all lines to the "Ball" layer so they show
                    // through the mask. Update keeps the loaded ball on that layer while mask 1
                    // stays active.
                    PullForward("yellow");
                    GameStatusPlaying();
                }
                else
                {
                    // The 0.1 s delay runs PlayingTutorial after Start returns, which hides this
                    // object and returns to play.
                    Invoke("PlayingTutorial", 0.1f);
                }
				break;

			case 6:
                Invoke("PlayingTutorial", 0.1f);
                break;

			case 7:
                if (PlayerPrefs.GetInt("GrowTutorial") != 4)
                {
                    PlayerPrefs.SetInt("GrowTutorial", 1);
                    Mask.SetActive(true);
                    MaskTutorial[4].SetActive(true);
                    tutoMask = 4;
                    PullForward("green");
                    GameStatusPlaying();

                }
                else
                {
                    Invoke("PlayingTutorial", 0.1f);
                }
                break;

			case 8:
                Invoke("PlayingTutorial", 0.1f);
				break;

			// The ivy ball is found only if a child of "-Ball" is tagged "ivy". If none is, the
			// drag hint stays where it was placed in the overlay.
			case 9:
                Anim.SetActive(true);
                AnimTutorial[1].SetActive(true);
                // Collects every direct child of "-Ball" in hierarchy order. Reversing the list
                // next makes the search start from the last child.
                for (int i = 0; i < GameObject.Find("-Ball").transform.childCount; i++)
                {
                    balls.Add(GameObject.Find("-Ball").transform.GetChild(i).gameObject);
                }
                balls.Reverse();
                foreach (GameObject target in balls)
                {
                    if (target.tag == "ivy")
                    {
                        ivyBall = target;
                        Debug.LogError("İvyBall: " + ivyBall);
                        // Takes the drag hint from a fixed spot in the overlay's hierarchy: the
                        // third child of the first child. That spot must match how the prefab is
                        // laid out.
                        GameObject ivyDrag = AnimTutorial[1].transform.GetChild(0).transform.GetChild(2).gameObject;
                        ivyDrag.transform.SetParent(ivyBall.transform);
                        // After reparenting, the hint sits at a fixed offset from the ball's
                        // centre and follows the ball as it moves.
                        ivyDrag.transform.localPosition = new Vector3(0.33f, -0.85f, 0);
                        break;
                    }
                }
                GameStatusPlaying();
				break;

			case 10:
                Invoke("PlayingTutorial", 0.1f);
                break;

			case 11:
                if (PlayerPrefs.GetInt("FireTutorial") != 4)
                {
                    PlayerPrefs.SetInt("FireTutorial", 1);
                    Mask.SetActive(true);
                    MaskTutorial[9].SetActive(true);
                    tutoMask = 9;
                    PullForward("red");
                    GameStatusPlaying();
                }
                else
                {
                    Invoke("PlayingTutorial", 0.1f);
                }
                break;

			case 12:
                Invoke("PlayingTutorial", 0.1f);
				break;

			// Same search as level 9, but for the first "lava"-tagged ball from the end, using a
			// different child of AnimTutorial[2] as the hint.
			case 13:
                Anim.SetActive(true);
                AnimTutorial[2].SetActive(true);
                for (int i = 0; i < GameObject.Find("-Ball").transform.childCount; i++)
                {
                    balls.Add(GameObject.Find("-Ball").transform.GetChild(i).gameObject);
                }
                balls.Reverse();
                foreach (GameObject target in balls)
                {
                    if (target.tag == "lava")
                    {
                        lavaBall = target;
                        Debug.LogError("lavaBall: " + lavaBall);
                        GameObject lavaDrag = AnimTutorial[2].transform.GetChild(0).transform.GetChild(1).gameObject;
                        lavaDrag.transform.SetParent(lavaBall.transform);
                        lavaDrag.transform.localPosition = new Vector3(0.33f, -0.85f, 0);
                        break;
                    }
                }
                GameStatusPlaying();
				break;

			case 14:
                if (PlayerPrefs.GetInt("WaterTutorial") != 4)
                {
                    PlayerPrefs.SetInt("WaterTutorial", 1);
                    Mask.SetActive(true);
                    MaskTutorial[12].SetActive(true);
                    tutoMask = 12;
                    PullForward("blue");
                    GameStatusPlaying();

                }
                else
                {
                    Invoke("PlayingTutorial", 0.1f);
                }
				break;

			case 15:
                Invoke("PlayingTutorial", 0.1f);
				break;

			// Searches for a "light"-tagged ball and stores it in rocketBall.
			case 16:
                Anim.SetActive(true);
                AnimTutorial[3].SetActive(true);
                for (int i = 0; i < GameObject.Find("-Ball").transform.childCount; i++)
                {
                    balls.Add(GameObject.Find("-Ball").transform.GetChild(i).gameObject);
                }
                balls.Reverse();
                foreach (GameObject target in balls)
                {
                    if (target.tag == "light")
                    {
                        rocketBall = target;
                        Debug.LogError("rocketBall: " + rocketBall);
                        // This hint is a direct child of the overlay at index 2, unlike the nested
                        // path used for levels 9 and 13.
                        GameObject dynamite = AnimTutorial[3].transform.GetChild(2).gameObject;
                        dynamite.transform.SetParent(rocketBall.transform);
                        dynamite.transform.localPosition = new Vector3(0.33f, -0.85f, 0);
                        // SetParent keeps the world scale by default, which changes the local
                        // scale. Resetting it to 1 makes the hint take on the ball's own scale.
                        dynamite.transform.localScale = new Vector3(1, 1, 1);
                        break;
                    }
                }
                GameStatusPlaying();
				break;

			case 17:
                Invoke("PlayingTutorial", 0.1f);
                break;

			case 19:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[3].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			case 20:
                Invoke("PlayingTutorial", 0.1f);
                break;

			case 21:
                Invoke("PlayingTutorial", 0.1f);
                break;

			case 25:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[5].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			case 30:
                Invoke("PlayingTutorial", 0.1f);
                break;

			case 35:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[6].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			case 36:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[7].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			case 40:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[8].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			case 43:
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[9].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			case 48:
                Invoke("PlayingTutorial", 0.1f);
				break;

			case 57:
                Invoke("PlayingTutorial", 0.1f);
                break;

			// Levels 84, 115 and 194 each search for a different tag ("ball_nimal", "lline",
			// "dynamite") and use the seventh child of their overlay as the hint.
			case 84:
                Anim.SetActive(true);
                AnimTutorial[5].SetActive(true);
                for (int i = 0; i < GameObject.Find("-Ball").transform.childCount; i++)
                {
                    balls.Add(GameObject.Find("-Ball").transform.GetChild(i).gameObject);
                }
                balls.Reverse();
                foreach (GameObject target in balls)
                {
                    if (target.tag == "ball_nimal")
                    {
                        extraThreeBall = target;
                        Debug.LogError("extraThreeBall: " + extraThreeBall);
                        GameObject extraThree = AnimTutorial[5].transform.GetChild(6).gameObject;
                        extraThree.transform.SetParent(extraThreeBall.transform);
                        extraThree.transform.localPosition = new Vector3(0.33f, -0.85f, 0);
                        break;
                    }
                }
                GameStatusPlaying();
				break;

			// Popup levels leave the game in the tutorial state. Play resumes when a popup button
			// calls PopupClose.
			case 94:
				Popup.SetActive(true);
				PopupTutorial[1].SetActive(true);
				break;

			case 115:
                Anim.SetActive(true);
                AnimTutorial[6].SetActive(true);
                for (int i = 0; i < GameObject.Find("-Ball").transform.childCount; i++)
                {
                    balls.Add(GameObject.Find("-Ball").transform.GetChild(i).gameObject);
                }
                balls.Reverse();
                foreach (GameObject target in balls)
                {
                    if (target.tag == "lline")
                    {
                        crossLineBall = target;
                        Debug.LogError("crossLineBall: " + crossLineBall);
                        GameObject linear = AnimTutorial[6].transform.GetChild(6).gameObject;
                        linear.transform.SetParent(crossLineBall.transform);
                        linear.transform.localPosition = new Vector3(0.33f, -0.85f, 0);
                        break;
                    }
                }
                GameStatusPlaying();
				break;

			case 194:
                Anim.SetActive(true);
                AnimTutorial[8].SetActive(true);
                for (int i = 0; i < GameObject.Find("-Ball").transform.childCount; i++)
                {
                    balls.Add(GameObject.Find("-Ball").transform.GetChild(i).gameObject);
                }
                balls.Reverse();
                foreach (GameObject target in balls)
                {
                    if (target.tag == "dynamite")
                    {
                        dynamiteBall = target;
                        Debug.LogError("dynamiteBall: " + dynamiteBall);
                        GameObject bomb = AnimTutorial[8].transform.GetChild(6).gameObject;
                        bomb.transform.SetParent(dynamiteBall.transform);
                        bomb.transform.localPosition = new Vector3(0.33f, -0.85f, 0);
                        break;
                    }
                }
                GameStatusPlaying();
				break;

			case 174:
				Popup.SetActive(true);
				PopupTutorial[2].SetActive(true);
				break;

			case 204:
				Popup.SetActive(true);
				PopupTutorial[3].SetActive(true);
				break;

			case 224:
				Popup.SetActive(true);
				PopupTutorial[4].SetActive(true);
				break;

			case 234:
				Popup.SetActive(true);
				PopupTutorial[5].SetActive(true);
				break;

			case 284:
				Popup.SetActive(true);
				PopupTutorial[6].SetActive(true);
				break;

			// Covers every level without its own case.
			default:
                Invoke("PlayingTutorial", 0.1f);
                break;
		}

	}

	/// <summary>
	/// Unity calls OnEnable before Start the first time, while OpenLevel is still 0, so the level
	/// checks below only match on later re-enables. The level numbers checked are all different, so
	/// at most one block runs per call.
	/// </summary>
	void OnEnable()
	{
		// Runs first, so other UI is closed before any overlay is reopened below.
		CloseOtherPopup();

		//tüm animleri ve popuplarda kapat
		for (int i = 0; i < PopupTutorial.Length; i++)
		{
			PopupTutorial[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < MaskTutorial.Length; i++)
		{
			MaskTutorial[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < AnimTutorial.Length; i++)
		{
			AnimTutorial[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < TargetTutorial.Length; i++)
		{
			TargetTutorial[i].gameObject.SetActive(false);
		}

		// Each parent is switched off after its children, so whatever the level block below opens
		// starts from a fully hidden state.
		if (Popup.activeSelf)
		{
			Popup.SetActive(false);
		}

		if (Mask.activeSelf)
		{
			Mask.SetActive(false);
		}

		if (Anim.activeSelf)
		{
			Anim.SetActive(false);
		}

		if (Target.activeSelf)
		{
			Target.SetActive(false);
		}

        // Flag 1 shows the ball-change mask once, then becomes 2 so later re-enables skip it.
        if (OpenLevel == 3 && PlayerPrefs.GetInt("ChangeBall") == 1)
        {
            Mask.SetActive(true);
            MaskTutorial[0].SetActive(true);
            GameStatusTutorial();
            PlayerPrefs.SetInt("ChangeBall", 2);
        }

        // The flag is left at 2 here, so mask 2 reappears on every re-enable while it stays 2.
        if (OpenLevel == 5 && PlayerPrefs.GetInt("VendaTutorial") == 2)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[2].SetActive(true);
        }

		if (OpenLevel == 6 && PlayerPrefs.GetInt("VendaBuyTutorial") == 1)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[3].SetActive(true);
            PlayerPrefs.SetInt("VendaBuyTutorial", 2);
        }

        if (OpenLevel == 7 && PlayerPrefs.GetInt("GrowTutorial") == 2)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[5].SetActive(true);
        }

        if (OpenLevel == 8 && PlayerPrefs.GetInt("GrowBuyTutorial") == 1)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[6].SetActive(true);
            PlayerPrefs.SetInt("GrowBuyTutorial", 2);
        }

        if (OpenLevel == 10 && PlayerPrefs.GetInt("VendaGrowCombine") == 1)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[7].SetActive(true);
            PlayerPrefs.SetInt("VendaGrowCombine", 2);
        }

        if (OpenLevel == 11 && PlayerPrefs.GetInt("FireTutorial") == 2)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[10].SetActive(true);
        }

        if (OpenLevel == 12 && PlayerPrefs.GetInt("FireBuyTutorial") == 1)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[11].SetActive(true);
            PlayerPrefs.SetInt("FireBuyTutorial", 2);
        }

        if (OpenLevel == 14 && PlayerPrefs.GetInt("WaterTutorial") == 2)
        {
            
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[13].SetActive(true);
        }

        if (OpenLevel == 15 && PlayerPrefs.GetInt("WaterBuyTutorial") == 1)
        {
            
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[14].SetActive(true);
            PlayerPrefs.SetInt("WaterBuyTutorial", 2);
        }

        // The boost steps for levels 21, 30, 48 and 57 share one pattern. Flag 1 hides Settings,
        // grants boosts and highlights the boost button, then becomes 2. OnDisable undoes the UI
        // and sets the flag to 3.
        if (OpenLevel == 21 && PlayerPrefs.GetInt("ColorballTutorial") == 1)
        {
            // GameObject.Find only returns active objects, so "Canvas" must be active. Settings is
            // reached with transform.Find, which also finds an inactive child.
            if (GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(false);
            }
            // "" + BoostType.ColorBallBoost turns the enum name into the PlayerPrefs key. A stored
            // count of 2 becomes 5.
            PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 3);
            // Copies the new stored count into InitScript before ReloadBoosts, so the game uses
            // the granted boosts.
            InitScript.Instance.ColorBallBoost = PlayerPrefs.GetInt("" + BoostType.ColorBallBoost);
            InitScript.Instance.ReloadBoosts();
            Mask.SetActive(true);
            MaskTutorial[17].SetActive(true);
            // Turns on the "Mask" child of the boost button. OnDisable turns it off again when the
            // flag reads 2.
            GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Mask").gameObject.SetActive(true);
            PlayerPrefs.SetInt("ColorballTutorial", 2);
            // Sets the state directly instead of calling GameStatusTutorial. The result is the
            // same.
            GamePlay.Instance.GameStatus = GameState.GameTutorial;
        }

        if (OpenLevel == 17 && PlayerPrefs.GetInt("VendaGrowWaterCombine") == 1)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[18].SetActive(true);
            PlayerPrefs.SetInt("VendaGrowWaterCombine", 2);
        }

        if (OpenLevel == 30 && PlayerPrefs.GetInt("FireballTutorial") == 1)
        {
            if (GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(false);
            }
            PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 3);
            InitScript.Instance.FireBallBoost = PlayerPrefs.GetInt("" + BoostType.FireBallBoost);
            InitScript.Instance.ReloadBoosts();
            Mask.SetActive(true);
            MaskTutorial[21].SetActive(true);
            GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Mask").gameObject.SetActive(true);
            PlayerPrefs.SetInt("FireballTutorial", 2);
            GamePlay.Instance.GameStatus = GameState.GameTutorial;
        }

        if (OpenLevel == 48 && PlayerPrefs.GetInt("RainbowTutorial") == 1)
        {
            if (GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(false);
            }
            PlayerPrefs.SetInt("" + BoostType.RainbowBallBoost, PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost) + 3);
            InitScript.Instance.RainbowBallBoost = PlayerPrefs.GetInt("" + BoostType.RainbowBallBoost);
            InitScript.Instance.ReloadBoosts();
            Mask.SetActive(true);
            MaskTutorial[22].SetActive(true);
            GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Mask").gameObject.SetActive(true);
            PlayerPrefs.SetInt("RainbowTutorial", 2);
            GamePlay.Instance.GameStatus = GameState.GameTutorial;
        }

        if (OpenLevel == 20 && PlayerPrefs.GetInt("PowerupsCombine") == 1)
        {
            GameStatusTutorial();
            Mask.SetActive(true);
            MaskTutorial[23].SetActive(true);
            PlayerPrefs.SetInt("PowerupsCombine", 2);
        }

        // Same as the other boost steps, but grants no boosts.
        if (OpenLevel == 57 && PlayerPrefs.GetInt("AimTutorial") == 1)
        {
            if (GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(false);
            }
            Mask.SetActive(true);
            MaskTutorial[27].SetActive(true);
            GameObject.Find("Canvas").transform.Find("AimBoost").transform.Find("Mask").gameObject.SetActive(true);
            PlayerPrefs.SetInt("AimTutorial", 2);
            GamePlay.Instance.GameStatus = GameState.GameTutorial;
        }
    }

    /// <summary>
    /// Runs whenever this object is deactivated, including by TargetClose and PlayingTutorial. Only
    /// a boost step whose flag reached 2 in OnEnable is finished here.
    /// </summary>
    void OnDisable()
    {
        // Undoes the level-21 step from OnEnable: hides the button highlight, shows Settings again
        // and resumes play.
        if (OpenLevel == 21 && PlayerPrefs.GetInt("ColorballTutorial") == 2)
        {
            GameObject.Find("Canvas").transform.Find("ColorBallBoost").transform.Find("Mask").gameObject.SetActive(false);
            if (!GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(true);
            }
            GamePlay.Instance.GameStatus = GameState.Playing;
            // Flag 3 stops both OnEnable (which needs 1) and this block (which needs 2) from
            // running again for this step.
            PlayerPrefs.SetInt("ColorballTutorial", 3);
        }

        if (OpenLevel == 30 && PlayerPrefs.GetInt("FireballTutorial") == 2)
        {
            GameObject.Find("Canvas").transform.Find("FireBallBoost").transform.Find("Mask").gameObject.SetActive(false);
            if (!GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(true);
            }
            GamePlay.Instance.GameStatus = GameState.Playing;
            PlayerPrefs.SetInt("FireballTutorial", 3);
        }

        if (OpenLevel == 48 && PlayerPrefs.GetInt("RainbowTutorial") == 2)
        {
            GameObject.Find("Canvas").transform.Find("RainbowBallBoost").transform.Find("Mask").gameObject.SetActive(false);
            if (!GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(true);
            }
            GamePlay.Instance.GameStatus = GameState.Playing;
            PlayerPrefs.SetInt("RainbowTutorial", 3);
        }

        if (OpenLevel == 57 && PlayerPrefs.GetInt("AimTutorial") == 2)
        {
            GameObject.Find("Canvas").transform.Find("AimBoost").transform.Find("Mask").gameObject.SetActive(false);
            if (!GameObject.Find("Canvas").transform.Find("Settings").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Settings").gameObject.SetActive(true);
            }
            GamePlay.Instance.GameStatus = GameState.Playing;
            PlayerPrefs.SetInt("AimTutorial", 3);
        }

    }

	/// <summary>
	/// Runs while a mask from a coloured-ball step in Start is visible.
	/// </summary>
	void Update()
	{
        // tutoMask > 0 also stops the index-0 mask used by level 3 from starting this check.
        if (tutoMask > 0 && MaskTutorial[tutoMask].activeSelf)
        {
            // Busy holds the ball currently on the catapult's Grid, or null when none is loaded.
            if (mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy != null)
            {
                if (mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy.GetComponent<SpriteRenderer>().sortingLayerName != "Ball")
                {
                    // Moves a newly loaded ball onto the same "Ball" layer that PullForward used
                    // for the highlighted balls.
                    mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
                }
            }
        }
    }

	/// <summary>
	/// Swaps the LevelCleared panel under "Canvas" for the MenuComplete panel.
	/// </summary>
	public void OpenMenuComplete()
	{
        GameObject.Find("Canvas").transform.Find("LevelCleared").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.SetActive(true);
	}

	/// <summary>
	/// Called by a popup's close button with the popup object. The object's name decides what
	/// happens next.
	/// </summary>
	public void PopupClose(GameObject tutoObj)
	{
		switch (tutoObj.name)
		{
			// Closes the first popup and moves straight to the first target overlay, which
			// TargetClose hides after 3 s.
			case "Level2Step1":
				PopupTutorial[0].SetActive(false);
				Popup.SetActive(false);
				GameStatusPlaying();
				Target.SetActive(true);
				TargetTutorial[0].SetActive(true);
				StartCoroutine(TargetClose());
				break;

			// Any other popup closes the whole tutorial after 0.1 s.
			default:
                Invoke("PlayingTutorial", 0.1f);
                break;
		}
	}

	/// <summary>
	/// The argument is not read. Every mask close ends the tutorial the same way.
	/// </summary>
	public void MaskClose(GameObject tutoObj)
	{
        Invoke("PlayingTutorial", 0.1f);
    }

	/// <summary>
	/// Started by the target-overlay cases. Deactivating this object also runs OnDisable.
	/// </summary>
	public IEnumerator TargetClose()
	{
		yield return new WaitForSeconds(3f);
		gameObject.SetActive(false);
        mainscript.Instance.dropDownTime = Time.time + 0.5f;
    }

    /// <summary>
    /// The order matters: play resumes first, then deactivation runs OnDisable, then dropDownTime
    /// is pushed forward. Called by Invoke with its name as a string, so renaming it would break
    /// those calls silently.
    /// </summary>
    public void PlayingTutorial()
    {
        GameStatusPlaying();
        gameObject.SetActive(false);
        mainscript.Instance.dropDownTime = Time.time + 0.5f;
    }

	/// <summary>
	/// Writes the shared game state on GamePlay.Instance, which the rest of the game reads.
	/// </summary>
	public void GameStatusPlaying()
	{
		GamePlay.Instance.GameStatus = GameState.Playing;
	}

	/// <summary>
	/// Counterpart used by OnEnable's mask steps to pause normal play.
	/// </summary>
	public void GameStatusTutorial()
	{
		GamePlay.Instance.GameStatus = GameState.GameTutorial;
	}

    /// <summary>
    /// Brings balls with the given tag, and all line objects, forward onto the "Ball" sorting
    /// layer. PullBack needs the lists and saved layers left by this call.
    /// </summary>
    public void PullForward(string ballName)
    {
        // GameObject.Find("-Ball") is called on every pass, so the object must exist and be active
        // throughout.
        for (int i = 0; i < GameObject.Find("-Ball").transform.childCount; i++)
        {
            balls.Add(GameObject.Find("-Ball").transform.GetChild(i).gameObject);
        }
        // Reversing means the 21 balls chosen below are the last matching children. With 30 yellow
        // balls, the last 21 are raised and the first 9 keep their layer.
        balls.Reverse();
        int count = 0;
        // Only matching balls increase count, so non-matching balls never use up the limit.
        int chance = 21;
        foreach (GameObject target in balls)
        {
            if (count < chance)
            {
                if (target.tag == ballName)
                {
                    count += 1;
                    // The layer is saved only from the first matched ball. If no ball matches,
                    // ballsLayer keeps its earlier value.
                    if (count == 1)
                    {
                        ballsLayer = target.GetComponent<SpriteRenderer>().sortingLayerName;
                    }
                    // Uses the ball's SpriteRenderer, which each matching ball must have.
                    target.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
                }
            }
        }

        // Every child of "Line" is raised, with no limit and no tag filter.
        for (int i = 0; i < GameObject.Find("Line").transform.childCount; i++)
        {
            lines.Add(GameObject.Find("Line").transform.GetChild(i).gameObject);
        }
        int count2 = 0;
        foreach (GameObject target in lines)
        {
            // count2 only marks the first line, so that line's layer is the one saved.
            if(count2 == 0)
            {
                linesLayer = target.GetComponent<SpriteRenderer>().sortingLayerName;
                count2 += 1;
            }
            target.GetComponent<SpriteRenderer>().sortingLayerName = "Ball";
        }
        count = 0;
        count2 = 0;
    }

    /// <summary>
    /// Restores matching balls in the list PullForward built, counting at most 21, and all saved
    /// lines to the layers PullForward recorded. It has no effect if PullForward has not filled the
    /// lists.
    /// </summary>
    public void PullBack(string ballName)
    {
        int count = 0;
        foreach (GameObject target in balls)
        {
            if (count < 21)
            {
                if (target.tag == ballName)
                {
                    count += 1;
                    // Every restored ball gets the single saved layer, even if the balls started
                    // on different layers.
                    target.GetComponent<SpriteRenderer>().sortingLayerName = ballsLayer;
                }
            }
        }
        // All collected lines return to the first line's saved layer.
        foreach (GameObject target in lines)
        {
            target.GetComponent<SpriteRenderer>().sortingLayerName = linesLayer;
        }
    }

    /// <summary>
    /// Uses the "UI" tag to decide which panels to close.
    /// </summary>
    void CloseOtherPopup()
    {
        // FindGameObjectsWithTag returns only active objects, so panels already hidden are left
        // alone.
        List<GameObject> ExitUI = new List<GameObject>(GameObject.FindGameObjectsWithTag("UI"));
        if (ExitUI.Count != 0)
        {
            for (int i = 0; i < ExitUI.Count; i++)
            {
                GameObject go = ExitUI[i];
                // Skips null entries and the tutorial object itself, so this call never hides the
                // tutorial.
                if (go != null)
                    if (go.name != "GameTutorial")
                    {
                        go.gameObject.SetActive(false);
                    }
            }
        }

    }
}
