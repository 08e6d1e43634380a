/*
 * Counts down to the unlock date for the stored UnlockStage. While the manager's timer is on, it
 * writes the remaining time as hours:minutes:seconds, followed by a translated text, into the
 * manager's newLevels label.
 */
using UnityEngine;
using System;
using Lean;

public class NewLevelsTimer : MonoBehaviour {

	int hour;
	int minute;
	int second;
	float timer ;
	int stage;
	float today = DateTime.Now.Ticks;
	double lefttime;
	DateTime unlockDate;
	// Use this for initialization
	void Start () {
		 stage = PlayerPrefs.GetInt ("UnlockStage");
		// Each unlockDates entry must parse with DateTime.Parse, and UnlockStage must be a valid
		// index into that array, or Start throws.
		timer = DateTime.Parse (LevelUnlockManager.instance.unlockDates [stage]).Ticks;
		unlockDate = DateTime.Parse (LevelUnlockManager.instance.unlockDates [stage]);
		today = DateTime.Now.Ticks;
		lefttime = -DateTime.Now.Subtract(unlockDate).TotalSeconds;
	}
	void OnEnable()
	{
		// Recomputed on each enable so that time spent disabled is counted; the result is negated
		// because Subtract gives now minus the unlock date.
		lefttime = -DateTime.Now.Subtract(unlockDate).TotalSeconds;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (LevelUnlockManager.instance.isTimerOn) {
			lefttime -=  Time.deltaTime;
			// For example, 3725 seconds left gives 1:2:5, since the parts are not zero-padded.
			hour = Mathf.FloorToInt((float)(lefttime / 3600));
			minute = (int)(lefttime / 60) % 60;
			second = (int)lefttime % 60;
			LevelUnlockManager.instance.newLevels.text = hour.ToString () + ":" + minute.ToString () + ":" + second.ToString () + " " + LeanLocalization.GetTranslationText ("It helps you to aim the higher bubbles");
		}
	}
}
