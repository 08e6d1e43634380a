/*
 * Sets up a level-progress display whose mode depends on this object's name; every mode reads
 * OpenLevel_reward from PlayerPrefs and activates that many entries of levels. The InfoLevel and
 * InfoLevel_gameover modes also find the child named level plus that number under a fixed Canvas
 * path and hide its tick. The game-over mode also writes the number into failed's levelText label,
 * shows failed and moves it onto the last activated entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class InfoLevel : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject failed;
    int level;
    // Start is called before the first frame update
    void Start()
    {
        // A name matching no case falls through the switch and nothing is set up.
        switch (gameObject.name){
            case "InfoLevel":
                level = PlayerPrefs.GetInt("OpenLevel_reward");
                // levels must hold at least the stored count: with 3, entries 0 to 2 turn on, and
                // with 0 none do.
                for (int i = 0; i < level; i++){
                    levels[i].SetActive(true);
                }
                GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("InfoLevel").transform.Find("level" + level).transform.Find("tick").gameObject.SetActive(false);
                break;
            case "InfoLevel_quit":
                level = PlayerPrefs.GetInt("OpenLevel_reward");
                for (int i = 0; i < level; i++){
                    levels[i].SetActive(true);
                }
                break;
            case "InfoLevel_complete":
                level = PlayerPrefs.GetInt("OpenLevel_reward");
                for (int i = 0; i < level; i++){
                    levels[i].SetActive(true);
                }
                break;
            case "InfoLevel_gameover":
                level = PlayerPrefs.GetInt("OpenLevel_reward");
                int failedlevel = PlayerPrefs.GetInt("OpenLevel_reward");
                Text introduction = failed.gameObject.transform.Find("levelText").GetComponent<Text>();
                introduction.text = level.ToString();
                for (int i = 0; i < level; i++){
                    levels[i].SetActive(true);
                }
                failed.gameObject.SetActive(true);
                GameObject.Find("Canvas").transform.Find("RewardMenuGameOver").transform.Find("Image").transform.Find("InfoLevel_gameover").transform.Find("level" + failedlevel).transform.Find("tick").gameObject.SetActive(false);
                // The index is the stored value minus one, so with 3 the failed marker sits on
                // levels[2], the last entry turned on above.
                failed.gameObject.transform.position = levels[PlayerPrefs.GetInt("OpenLevel_reward")-1].transform.position;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
