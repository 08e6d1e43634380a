/*
 * Each frame, writes the score stored under "Score" plus the "OpenLevel" number into the score
 * label, using mainscript.Score when that key is missing. Outside the "menu" and "game" scenes, it
 * shows 0 instead when OpenLevel is past lastOpenedLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class leadboardoffline : MonoBehaviour
{
    public Image icon;
    public Text playerName;
    public Text score;

    private void Update()
    {
        if (SceneManager.GetActiveScene().name != "menu")
        {
            if (SceneManager.GetActiveScene().name != "game")
            {



                // OpenLevel beyond lastOpenedLevel means that level has not been unlocked yet, so
                // no saved score is shown.
                if (PlayerPrefs.GetInt("OpenLevel") > PlayerPrefs.GetInt("lastOpenedLevel"))
                {

                    score.text = 0.ToString();
                }
                else
                {
                    score.text = string.Empty + PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("OpenLevel"), mainscript.Score).ToString();
                }



            }
            else
            {
                score.text = string.Empty + PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("OpenLevel"), mainscript.Score).ToString();
            }
        }
        else
        {
            score.text = string.Empty + PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("OpenLevel"), mainscript.Score).ToString();
        }
    }
}
