/*
 * Fills in and shows the level-complete menu each time this object is enabled, choosing the lives
 * panel from InitScript's LifesUnlimited value and playing the win sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menucomptuto : MonoBehaviour {
	public		GameObject MenuComplete;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
	
		// Hides the offline leaderboard entry when Facebook reports a logged-in user.
		if(Facebook.Unity.FB.IsLoggedIn){
			GameObject.Find("Canvas").transform.Find("MenuComplete").transform.Find("Leadboardoffline").gameObject.SetActive(false);
		}

		
      // 0 shows the normal lives panel; 1 shows the unlimited one and also hides the Canvas-level
      // LifesUnlimited object; any other value leaves both panels as they are.
      switch (InitScriptName.InitScript.Instance.LifesUnlimited){
      case 0://FALSE
		GameObject.Find("Canvas").transform.Find("MenuComplete").transform.Find("Lifes").gameObject.SetActive(true);
		GameObject.Find("Canvas").transform.Find("MenuComplete").transform.Find("LifesUnlimited").gameObject.SetActive(false);
      break;
      case 1://TRUE
	  GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(false);
	  GameObject.Find("Canvas").transform.Find("MenuComplete").transform.Find("Lifes").gameObject.SetActive(false);
	  GameObject.Find("Canvas").transform.Find("MenuComplete").transform.Find("LifesUnlimited").gameObject.SetActive(true);
      break;
      default:
      break;
      }
		
	SoundBase.Instance.GetComponent<AudioSource> ().PlayOneShot (SoundBase.Instance.gameWin);
        MenuComplete.gameObject.SetActive(true);
	}

	void OnDisable(){
	
	
	}
	public void CloseAnim(){
	MenuComplete.gameObject.SetActive(true);
	}
}
