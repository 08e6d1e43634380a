/*
 * Keeps the settings panel's music and sound "off" markers in step with the Music and Sound
 * PlayerPrefs values, and toggles those values from two button handlers. OnEnable reads the stored
 * values and shows or hides the markers. SoundOnOff and MusicOnOff each flip a value, save it,
 * apply it to the playing audio, then call OnEnable again so the markers repaint. The path to the
 * markers depends on the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioSettingsUI : MonoBehaviour {
	
	/// <summary>
	/// A stored 0 shows the off marker and any other value hides it. GetInt returns 0 for a missing
	/// key, so a value never set displays as off. Scenes other than menu, game and mapReward find
	/// the markers under SettingsContent, while game and mapReward find them directly under Image.
	/// In the menu scene nothing is changed. Every lookup walks the hierarchy by object name, so
	/// these names must stay as written.
	/// </summary>
	void OnEnable () 
	{
		if(SceneManager.GetActiveScene().name!="menu")
		{
			if(SceneManager.GetActiveScene().name!="game")
			{
				if(SceneManager.GetActiveScene().name!="mapReward")
				{
					if (PlayerPrefs.GetInt("Music")==0)
					{
						GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SettingsContent").transform.Find("MusicOff").transform.Find("Offs").gameObject.SetActive(true);
					}
					else
					{
						GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SettingsContent").transform.Find("MusicOff").transform.Find("Offs").gameObject.SetActive(false);
					}
					if (PlayerPrefs.GetInt("Sound")==0)
					{
						GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SettingsContent").transform.Find("SoundOff").transform.Find("Off").gameObject.SetActive(true);
					}
					else
					{
						GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SettingsContent").transform.Find("SoundOff").transform.Find("Off").gameObject.SetActive(false);
					}
				}
			}
		}
		
		if(SceneManager.GetActiveScene().name=="game")
		{
			if (PlayerPrefs.GetInt("Music")==0)
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("MusicOff").transform.Find("Offs").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("MusicOff").transform.Find("Offs").gameObject.SetActive(false);
			}
			if (PlayerPrefs.GetInt("Sound")==0)
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SoundOff").transform.Find("Off").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SoundOff").transform.Find("Off").gameObject.SetActive(false);
			}
		}
		else if(SceneManager.GetActiveScene().name=="mapReward")
		{
			if (PlayerPrefs.GetInt("Music")==0)
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("MusicOff").transform.Find("Offs").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("MusicOff").transform.Find("Offs").gameObject.SetActive(false);
			}
			if (PlayerPrefs.GetInt("Sound")==0)
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SoundOff").transform.Find("Off").gameObject.SetActive(true);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("MenuSettings").transform.Find("Image").transform.Find("SoundOff").transform.Find("Off").gameObject.SetActive(false);
			}
		} 
	}
	void Update ()  
	{
	}

	/// <summary>
	/// The sound button: the game's sounds go off or on, the choice is kept and shown.
	/// </summary>
	public void SoundOnOff()
	{
		// A stored 0, or a key never set, becomes 1, and any other value becomes 0. The same int
		// is used directly as the volume, so 1 is full and 0 is silent.
		int sound = PlayerPrefs.GetInt("Sound") == 0 ? 1 : 0;
		PlayerPrefs.SetInt("Sound", sound);
		PlayerPrefs.Save();
		SoundBase.Instance.GetComponent<AudioSource>().volume = sound;
		// Re-runs OnEnable to redraw the markers for the new value.
		OnEnable();
	}

	/// <summary>
	/// The music button: the music goes off or on, the choice is kept and shown.
	/// </summary>
	public void MusicOnOff()
	{
		int music = PlayerPrefs.GetInt("Music") == 0 ? 1 : 0;
		PlayerPrefs.SetInt("Music", music);
		PlayerPrefs.Save();
		// The music source is muted rather than stopped when the value is 0. If the scene has no
		// MusicPlay, only the stored value changes.
		MusicPlay player = FindObjectOfType<MusicPlay>();
		if (player != null)
		{
			player.GetComponent<AudioSource>().mute = music == 0;
		}
		OnEnable();
	}
}
