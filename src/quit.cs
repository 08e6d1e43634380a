/*
 * Sets up the quit panel's heart and text icons from the lives state each time it is enabled, and
 * hides one pair of them again when it is disabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class quit : MonoBehaviour
{
    public GameObject[] heart;
    public GameObject[] text;
    public GameObject limitedDestroy;
    public GameObject CrownQuit;


    void Start()
    {
       
    }
    void OnEnable()
    {
        // The crown icon shows only for a saved crownNumber of 2 or more.
        if(PlayerPrefs.GetInt("crownNumber") > 1)
            CrownQuit.gameObject.SetActive(true);
        else
            CrownQuit.gameObject.SetActive(false);

        text[0].gameObject.SetActive(false);
        text[1].gameObject.SetActive(false);
      

        heart[0].gameObject.SetActive(false);
        heart[1].gameObject.SetActive(false);
        
       

        // LifesUnlimited 0 shows limitedDestroy, text[0], heart[0] and heart[2]; 1 shows text[1]
        // and heart[1] and hides the other two. Any other value leaves both pairs hidden from the
        // reset above. heart needs at least three entries.
        switch (InitScriptName.InitScript.Instance.LifesUnlimited)
        {


            case 0:

                limitedDestroy.gameObject.SetActive(true);

                text[0].gameObject.SetActive(true);


                heart[0].gameObject.SetActive(true);
                heart[2].gameObject.SetActive(true);

              



                break;


            case 1:

                limitedDestroy.gameObject.SetActive(false);

                text[1].gameObject.SetActive(true);


                heart[1].gameObject.SetActive(true);
                heart[2].gameObject.SetActive(false);

              


                break;

        }
    }
    void OnDisable()
    {


        // Which pair is hidden is chosen by the saved LifesInapp key, not by LifesUnlimited.
        if (PlayerPrefs.GetInt("LifesInapp") == 1)
        {
            text[1].gameObject.SetActive(false);
            heart[1].gameObject.SetActive(false);


        }
        else
        {
          

            text[0].gameObject.SetActive(false);
            heart[0].gameObject.SetActive(false);

        }

        
    }


}
