/*
 * Picks the hero's Animator clips from taps and game state. While play is live and the catapult's
 * Grid has a Busy value, a press with none of the listed Canvas panels open starts an aim clip or
 * a hit clip, chosen by the press's world height. Delayed Invoke calls then pick a resting clip
 * and, after an aim, a win or sad clip from LevelData.LimitAmount.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CoHeroAnimation : MonoBehaviour
{
	Vector2 worldPos;
	public Animator anim;
	/// <summary>
	/// Set once the win clip starts, so Update does not restart the cross-fade every frame.
	/// </summary>
	bool winActionTuna;


	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update ()
	{
		if (GamePlay.Instance.GameStatus == GameState.Playing && mainscript.Instance.boxCatapult.GetComponent<Grid>().Busy != null && mainscript.Instance.newBall2 == null)
		{
			if (Input.GetMouseButtonDown(0)
				&& GameObject.Find("Canvas").transform.Find("OutOfMoves").gameObject.activeSelf == false
				&& GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.activeSelf == false
				&& GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.activeSelf == false
				&& GameObject.Find("Canvas").transform.Find("MenuGameOver").gameObject.activeSelf == false
				&& GameObject.Find("Canvas").transform.Find("MenuPreGameOver").gameObject.activeSelf == false
				&& GameObject.Find("Canvas").transform.Find("PreTutorial").gameObject.activeSelf == false
				&& GameObject.Find("Canvas").transform.Find("MenuSettings").gameObject.activeSelf == false
				&& GameObject.Find("Canvas").transform.Find("Quit").gameObject.activeSelf == false
				&& GamePlay.Instance.GameStatus != GameState.Pause
				&& GamePlay.Instance.GameStatus != GameState.GameTutorial)
			{
				worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				bool aiming = false;

				// A press aims only when y lies outside both [-6.6, -5.8] and [-4.5, -3.1]. For
				// example, y = -6.0 or y = -4.0 gives the hit clip, while y = -2.0 aims.
				if (worldPos.y > -5.8f || worldPos.y < -6.6f)
				{
					if (worldPos.y > -3.1f || worldPos.y < -4.5f)
					{
						if (mainscript.StopControl != true)
						{
							anim.CrossFade("nisan", 0.1f);	
							Invoke("Idle", 1);
							// CheckEnd runs a second after Idle, so the end-of-level reaction
							// replaces the resting clip.
							Invoke("CheckEnd", 2);
							aiming = true;
						}
					}
				}

				if (!aiming)
				{
					anim.CrossFade("hit", 0.1f);	
					Invoke("Idle", 1);
				}

			}
		}

		if (winActionTuna == false && GamePlay.Instance.GameStatus == GameState.Win)
		{
			anim.CrossFade("win", 0.1f);
			winActionTuna = true;
		}
	}

	void CheckEnd()
	{
		if (LevelData.LimitAmount == 0)
		{
			if (GamePlay.Instance.GameStatus != GameState.Win)
			{
				anim.CrossFade("sad", 0.1f);
			}
		}
		else if (GamePlay.Instance.GameStatus == GameState.Win)
		{
			anim.CrossFade("win", 0.1f);
		}

	}

	void Idle()
	{
		// With 1 to 5 moves left the hero shows endise, or keeps its current clip if the game is
		// won. A count of 0 or above 5 returns it to idle.
		if (LevelData.LimitAmount <= 5 && LevelData.LimitAmount > 0)
		{
			if (GamePlay.Instance.GameStatus != GameState.Win)
				anim.CrossFade("endise", 0.1f);
		}
		else
			anim.CrossFade("idle", 0.1f);
	}
}
