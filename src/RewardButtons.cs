/*
 * Shows one of two reward buttons according to the saved RG_number each time this object is
 * enabled; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class RewardButtons : MonoBehaviour
{
    public GameObject[] button;





    void Start()
    {

    }

    void Update()
    {
       

}

    void OnEnable()
    {
       
        // Odd values from 1 to 31 alternate: 1, 5, 9 … 29 show button[0] and 3, 7, 11 … 31 show
        // button[1]. Even values, values above 31 and a missing key (read as 0) show neither.
        // Buttons are never hidden here, so one shown on an earlier enable stays shown.
        switch (PlayerPrefs.GetInt("RG_number"))
        {

            case 1:

                button[0].gameObject.SetActive(true);

                break;
            case 3:

                button[1].gameObject.SetActive(true);

                break;
            case 5:

                button[0].gameObject.SetActive(true);

                break;
            case 7:

                button[1].gameObject.SetActive(true);

                break;
            case 9:

                button[0].gameObject.SetActive(true);

                break;
            case 11:

                button[1].gameObject.SetActive(true);

                break;
            case 13:

                button[0].gameObject.SetActive(true);

                break;
            case 15:
                button[1].gameObject.SetActive(true);
                break;
            case 17:

                button[0].gameObject.SetActive(true);

                break;
            case 19:

                button[1].gameObject.SetActive(true);

                break;
            case 21:

                button[0].gameObject.SetActive(true);

                break;
            case 23:

                button[1].gameObject.SetActive(true);

                break;
            case 25:

                button[0].gameObject.SetActive(true);

                break;
            case 27:

                button[1].gameObject.SetActive(true);

                break;
            case 29:

                button[0].gameObject.SetActive(true);

                break;
            case 31:

                button[1].gameObject.SetActive(true);

                break;
	
        }
        


    }












}
