/*
 * Each frame, shows the fire object only while neither the Canvas's MenuComplete nor Loading child
 * is active and the Sound preference is nonzero; while this component is enabled, the Music source
 * is muted if the Music preference is 1.
 */
using UnityEngine;
public class firesound : MonoBehaviour
{
    public GameObject fire;
    public GameObject Music;


    void Update()
    {

        if (!GameObject.Find("Canvas").transform.Find("MenuComplete").gameObject.activeSelf && !GameObject.Find("Canvas").transform.Find("Loading").gameObject.activeSelf)
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                fire.gameObject.SetActive(false);
            }
            else
            {
                fire.gameObject.SetActive(true);
            }
        }
        else
        {
            fire.gameObject.SetActive(false);
        }
    }

    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            Music.GetComponent<AudioSource>().volume = 0;
        }
    }
    private void OnDisable()
    {

        // Restores full volume, undoing the mute applied in OnEnable.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            Music.GetComponent<AudioSource>().volume = 1;
        }
    }
}
