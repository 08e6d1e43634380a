/*
 * Runs the settings panel. Start fills the version and player id labels, found by path under
 * Canvas/MenuSettings, and each enable shows the login or logout button to match the Facebook
 * login state. Settings opens the panel only when no object tagged UI is present, and
 * SettingsContent destroys the objects tagged messagePeople when logged in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class MenuSettings : MonoBehaviour {

	public GameObject LoginButton;
	public GameObject LogOutButton;

	Animator anim ;
	void Start(){
		anim = GetComponent<Animator> ();
		// Every Transform.Find step must match the hierarchy exactly, and a renamed child makes
		// this line throw NullReferenceException.
		Text version = GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SettingsContent").transform.Find("Support").transform.Find("Version").GetComponent<Text>();
		version.text = "V "+Application.version.ToString();

		Text userid = GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SettingsContent").transform.Find("Support").transform.Find("PlayfabId").GetComponent<Text>();
		userid.text = "User Id :  "+PlayerPrefs.GetString("playfabid");
	}
	/// <summary>
	/// Only swaps the two buttons; no Facebook call is made here.
	/// </summary>
	public void LogOut()
	{
		LogOutButton.gameObject.SetActive (false);
		LoginButton.gameObject.SetActive (true);
	}

	void OnEnable()
	{
		if (FB.IsLoggedIn) {
			LogOutButton.gameObject.SetActive (true);
			LoginButton.gameObject.SetActive (false);
		} else {
			LogOutButton.gameObject.SetActive (false);
			LoginButton.gameObject.SetActive (true);
		}
	}

	public void FacebookMessages()
	{
		GameObject.Find ("Canvas").transform.Find ("MenuSettings").gameObject.SetActive (true);
		StartCoroutine (OpenMenuSettings ());
	}

	void OnDisable()
	{
	}

	public void Settings() { 
		GameObject openPopup = null;
		// FindWithTag only finds active objects, so any open object tagged UI blocks the panel
		// from opening.
		if (GameObject.FindWithTag ("UI") != null) {
			openPopup = GameObject.FindWithTag ("UI");
		}
		if (openPopup == null) {
			SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
			 GameObject.Find("Canvas").transform.Find ("MenuSettings").gameObject.SetActive (true);
		}
	}

	public void Connect() { 
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
	

	}
	public void SettingsContent()
	{
		if (FB.IsLoggedIn) {
			GameObject[] chatMessages = GameObject.FindGameObjectsWithTag ("messagePeople");

			foreach (GameObject content in chatMessages) {
				Destroy (content.gameObject);
			}
		}
	}

	/// <summary>
	/// Waits 0.2 seconds and then ends without doing anything else, so FacebookMessages amounts to
	/// activating the panel.
	/// </summary>
	public IEnumerator OpenMenuSettings()
	{
		yield return new WaitForSeconds (0.2f);
	}
}
