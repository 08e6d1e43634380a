/*
 * Drives a booster tutorial panel tied to the MenuPlay menu, which is looked up by name under
 * Canvas on each use. Picking rocket, ivy or lava opens that booster through MenuPlayBoosters and
 * hides the panel, and close only hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoostTutorial : MonoBehaviour
{
    public GameObject rocketBoost, ivyBoost, lavaBoost;

    private void OnEnable()
    {
        StartCoroutine(TutorialCloseTime());
    }

    public void TutorialClose(string boostName)
    {
        switch (boostName)
        {
            case "rocket":
               GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.GetComponent<MenuPlayBoosters>().openRocket();
                gameObject.SetActive(false);
                break;
            case "ivy":
               GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.GetComponent<MenuPlayBoosters>().openIvy();
                gameObject.SetActive(false);
                break;
            case "lava":
                GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.GetComponent<MenuPlayBoosters>().openLava();
                gameObject.SetActive(false);
                break;
            case "close":
                gameObject.SetActive(false);
                break;
            // An unknown name leaves the panel open but still falls through to enabling Next
            // below.
            default:
                break;
        }

        GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Next").GetComponent<Button>().enabled = true;      
    }

    IEnumerator TutorialCloseTime()
    {
        // Three seconds after the panel is enabled, Next is enabled if its object is active;
        // hiding the panel before then stops this coroutine.
        yield return new WaitForSeconds(3);
        if(GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Next").gameObject.activeSelf)
            GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Next").GetComponent<Button>().enabled = true;
    }

}
