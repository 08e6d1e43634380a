/*
 * Reads the saved choice under the GameLanguage preference key once at start, shows one of three
 * intro images and writes a matching value under the separate language key. Only Turkish and
 * Chinese get their own image and value, and every other listed choice falls back to English.
 */
using UnityEngine;

public class Language : MonoBehaviour
{

    /// <summary>
    /// All three must be assigned, since each matched case calls SetActive on every one of them,
    /// leaving exactly one active.
    /// </summary>
    public GameObject IntroImage_English;
    public GameObject IntroImage_Turkish;
    public GameObject IntroImage_Chinese;
    // Use this for initialization
    void Start()
    {

        // An unset key returns an empty string and hits the default case, so no image changes and
        // the language key is not written.
        switch (PlayerPrefs.GetString("GameLanguage"))
        {
            case "Turkish":
                PlayerPrefs.SetString("language", "Turkish");
                IntroImage_English.gameObject.SetActive(false);
                IntroImage_Turkish.gameObject.SetActive(true);
                IntroImage_Chinese.gameObject.SetActive(false);
                break;
            // French, Spanish, Japanese, Portuguese and Korean all show the English image and
            // store English, so the language key only ever receives English, Turkish or Chinese.
            case "French":
                PlayerPrefs.SetString("language", "English");
                IntroImage_English.gameObject.SetActive(true);
                IntroImage_Turkish.gameObject.SetActive(false);
                IntroImage_Chinese.gameObject.SetActive(false);
                break;
            case "Spanish":
                PlayerPrefs.SetString("language", "English");
                IntroImage_English.gameObject.SetActive(true);
                IntroImage_Turkish.gameObject.SetActive(false);
                IntroImage_Chinese.gameObject.SetActive(false);
                break;
            case "Japanese":
                PlayerPrefs.SetString("language", "English");
                IntroImage_English.gameObject.SetActive(true);
                IntroImage_Turkish.gameObject.SetActive(false);
                IntroImage_Chinese.gameObject.SetActive(false);
                break;
            case "Portuguese":
                PlayerPrefs.SetString("language", "English");
                IntroImage_English.gameObject.SetActive(true);
                IntroImage_Turkish.gameObject.SetActive(false);
                IntroImage_Chinese.gameObject.SetActive(false);
                break;
            case "Chinese":
                PlayerPrefs.SetString("language", "Chinese");
                IntroImage_English.gameObject.SetActive(false);
                IntroImage_Turkish.gameObject.SetActive(false);
                IntroImage_Chinese.gameObject.SetActive(true);
                break;
            case "Korean":
                PlayerPrefs.SetString("language", "English");
                IntroImage_English.gameObject.SetActive(true);
                IntroImage_Turkish.gameObject.SetActive(false);
                IntroImage_Chinese.gameObject.SetActive(false);
                break;
            case "English":
                PlayerPrefs.SetString("language", "English");
                IntroImage_English.gameObject.SetActive(true);
                IntroImage_Turkish.gameObject.SetActive(false);
                IntroImage_Chinese.gameObject.SetActive(false);
                break;
            default:
                break;
        }

    }
}
