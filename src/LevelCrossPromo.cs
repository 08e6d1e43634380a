/*
 * Clicking this object's collider opens a coming-soon popup. A further handler routes through
 * LevelUnlockManager. When its date check passes, it opens that manager's popup. Otherwise, if
 * more stages remain, it shows "NewLevels2" under Canvas after a short delay, and if not, it shows
 * "NewLevels" at once. Each of these popups is suppressed while any object tagged UI is active.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class LevelCrossPromo : MonoBehaviour
{
    public int totalLevel;
    public Transform popup;
    public GameObject popupComingSoon;
    // Start is called before the first frame update
    void Start()
    {
        // Overrides any inspector value each time the object starts.
        totalLevel = 1285;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Needs a collider on this object to receive clicks; it only activates the coming-soon popup.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("open lvel ekranı");
        popupComingSoon.gameObject.SetActive(true);
        
    }

    /// <summary>
    /// totalLevel is set to 150 here, so the outer test passes once lastOpenedLevel reaches 149.
    /// Both branches then act only when no object tagged UI was found.
    /// </summary>
    void OnMouseDownLevelUnlock()
    {

        totalLevel = 150;

        if (PlayerPrefs.GetInt("lastOpenedLevel") >= totalLevel - 1)
        {
            GameObject openPopup = null;

            if (GameObject.FindWithTag("UI") != null)
            {
                openPopup = GameObject.FindWithTag("UI");
            }


            if (openPopup == null)
            {

                if (LevelUnlockManager.instance.isDateReached())
                {
                    if (openPopup == null)
                    {
                        LevelUnlockManager.instance.activatePopup();
                    }
                }
                else
                if (LevelUnlockManager.instance.isDateReached() == false && openPopup == null)
                {
                    // Stages remain while findStage() is below the last index of level. For
                    // example, with 4 entries, stages 0 to 2 lead to the delayed NewLevels2 popup
                    // and stage 3 opens NewLevels.
                    if (LevelUnlockManager.instance.level.Length - 1 > LevelUnlockManager.instance.findStage())
                    {
                        // openNewLevel repeats the UI-tag check, because a popup may open during
                        // the 0.3 second delay.
                        Invoke("openNewLevel", 0.3f);
                    }
                    else
                    {
                        GameObject.Find("Canvas").transform.Find("NewLevels").gameObject.SetActive(true);
                    }

                }



            }
        }
        else
        {
            GameObject openPopup = null;

            if (GameObject.FindWithTag("UI") != null)
            {
                openPopup = GameObject.FindWithTag("UI");
            }

            if (LevelUnlockManager.instance.isDateReached())
            {
                if (openPopup == null)
                {
                    LevelUnlockManager.instance.activatePopup();
                }
            }
            else
            if (LevelUnlockManager.instance.isDateReached() == false && openPopup == null)
            {
                if (LevelUnlockManager.instance.level.Length - 1 > LevelUnlockManager.instance.findStage())
                {
                    Invoke("openNewLevel", 0.3f);
                }
                else
                {
                    GameObject.Find("Canvas").transform.Find("NewLevels").gameObject.SetActive(true);
                }

            }
        }
    }


    void OnPress(bool press)
    {
        if (press)
        {
            return;
        }
    }

    

    /// <summary>
    /// Shows NewLevels2 under the scene object named Canvas, but only if nothing tagged UI is
    /// active at that moment.
    /// </summary>
    void openNewLevel()
    {
        GameObject openPopup = null;

        if (GameObject.FindWithTag("UI") != null)
        {
            openPopup = GameObject.FindWithTag("UI");
        }


        if (openPopup == null)
        {
            GameObject.Find("Canvas").transform.Find("NewLevels2").gameObject.SetActive(true);
        }
    }
}
