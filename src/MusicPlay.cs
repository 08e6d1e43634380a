/*
 * Keeps a single music object alive across scene loads outside the game scene, muted when the
 * Music setting is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;





public class MusicPlay : MonoBehaviour {
	
	private static MusicPlay playerInstance = null;
	AudioSource audioSource;
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		audioSource.mute = PlayerPrefs.GetInt("Music") == 0;

	}

	void Awake()
	{
		// Outside the game scene, the first instance persists and later duplicates destroy
		// themselves; in the game scene, Update removes any object named Music(Clone).
		if (SceneManager.GetActiveScene ().name != "game") {
			DontDestroyOnLoad (this.gameObject);
			if (playerInstance == null) {
				playerInstance = this;
			} else {
				DestroyObject (gameObject);
			}
		}
	}

	void Update(){
		if (SceneManager.GetActiveScene ().name == "game") {
			if (gameObject.name == "Music(Clone)") {
				Destroy (gameObject);
			}
		
		}
	}
}
