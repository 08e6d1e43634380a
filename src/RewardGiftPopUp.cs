/*
 * Shows or hides one assigned pop-up object; the two public methods only toggle its active state.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Purchasing;

public class RewardGiftPopUp : MonoBehaviour 
{
    public GameObject PopUp;




    public void OpenPopUp()
    {
        PopUp.gameObject.SetActive(true);
    }
    public void ClosePopUp()
    {
        PopUp.gameObject.SetActive(false);
    }


}
