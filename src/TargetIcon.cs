/*
 * Sets this Image to the target sprite for the current game mode, then reads the saved level
 * number and loads that level's text from Resources. In Rounded mode it may switch to a different
 * sprite based on the level data. The reward set is used instead of the normal levels when the
 * "RewadLevels" preference equals 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetIcon : MonoBehaviour
{
    public Sprite[] targets;

    // Use this for initialization
    void Start()
    {

        GetComponent<Image>().sprite = targets[((int)LevelData.mode)];

        LoadLevel();
    }

    public void LoadLevel()
    {

        if (PlayerPrefs.GetInt("RewadLevels") == 5)
        {
            mainscript.Instance.currentLevel = PlayerPrefs.GetInt("OpenLevel_reward");
        }
        else
        {
            mainscript.Instance.currentLevel = PlayerPrefs.GetInt("OpenLevel");
        }

        // A stored 0, which is also what PlayerPrefs returns for a missing key, is treated as
        // level 1.
        if (mainscript.Instance.currentLevel == 0)
        {
            mainscript.Instance.currentLevel = 1;
        }


        LoadDataFromLocal(mainscript.Instance.currentLevel);
    }

    public void LoadDataFromLocal(int currentLevel)
    {
        // Integer division pairs values: 1 and 2 give 1, 3 and 4 give 2, and an absent key (0)
        // gives 0.
        int RG_number = (PlayerPrefs.GetInt("RG_number") + 1) / 2;
        if (PlayerPrefs.GetInt("RewadLevels") == 5)
        {
            TextAsset _text = Resources.Load("RewardLevels_" + RG_number + "/" + currentLevel) as TextAsset;
            if (_text == null)
            {
                _text = Resources.Load("RewardLevels_" + RG_number + "/" + currentLevel) as TextAsset;
            }
            ProcessGameDataFromString(_text.text);
        }
        else
        {
            TextAsset _text = Resources.Load("Levels/" + currentLevel) as TextAsset;
            if (_text == null)
            {
                _text = Resources.Load("Levels/" + currentLevel) as TextAsset;
            }
            ProcessGameDataFromString(_text.text);
        }
    }

    private void ProcessGameDataFromString(string mapText)
    {
        // Lines are split on "\n" with blank entries dropped, so a blank line in the level text
        // shifts every later index.
        string[] lines = mapText.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);


        if (LevelData.mode == ModeGame.Rounded)
        {
            // The entry at index 12 is split on spaces and its token at index 5 is checked for
            // "7". Without it targets[4] is shown, so targets needs at least five entries.
            string[] targetS = lines[12].Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
            if (targetS[5].Contains("7") == true)
            {
                GetComponent<Image>().sprite = targets[((int)LevelData.mode)];
            }
            else
            {
                GetComponent<Image>().sprite = targets[4];

            }
        }
    }


}
