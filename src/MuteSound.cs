/*
 * Shows or hides the sound object from the stored Sound setting on start, and plays the star-win
 * clip if this object is named StarActive.
 */
using UnityEngine;

public class MuteSound : MonoBehaviour
{
    public GameObject Sound;
    void Start()
    {
        // A missing key reads as 0, which hides the sound object.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Sound.gameObject.SetActive(false);
        }
        else
        {
            Sound.gameObject.SetActive(true);
        }
        switch (gameObject.name)
        {
            case "StarActive":
                SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.starWin);
                break;



        }
    }
}
