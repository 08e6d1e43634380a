/*
 * When its object is enabled, reads the saved integer under the RG_number key and activates one of
 * two buttons, using the same odd-value pattern as the RewardPopup switch. Only activation happens
 * here, so a button stays on until something else disables it.
 */
using UnityEngine;

public class RewardPopupGift : MonoBehaviour
{
    /// <summary>
    /// Both index 0 and index 1 are used, so the array needs at least two entries.
    /// </summary>
    public GameObject[] button;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable() {
        // A missing key gives 0, which, like every even value and any value outside 1 to 31,
        // matches no case.
        switch(PlayerPrefs.GetInt("RG_number")){
                // 1, 5, 9 and so on up to 29, the values leaving 1 after division by 4, turn on
                // button 0.
                case 1 :
                    
                    button[0].gameObject.SetActive(true);
                    break;
                case 3:
                    button[1].gameObject.SetActive(true);
                    break;
                case 5:
                    button[0].gameObject.SetActive(true);
                    break;
               
                case 7 :
                    button[1].gameObject.SetActive(true);
                    break;
                case 9:
                    button[0].gameObject.SetActive(true);
                    break;
               
                case 11 :
                    button[1].gameObject.SetActive(true);
                    break;
                case 13 :
                    button[0].gameObject.SetActive(true);
                    break;
                case 15 :
                    button[1].gameObject.SetActive(true);
                    break;
                case 17 :
                    button[0].gameObject.SetActive(true);
                    break;
                case 19 :
                    button[1].gameObject.SetActive(true);
                    break;
                case 21 :
                    button[0].gameObject.SetActive(true);
                    break;
                case 23 :
                    button[1].gameObject.SetActive(true);
                    break;
                case 25 :
                    button[0].gameObject.SetActive(true);
                    break;
                case 27 :
                    button[1].gameObject.SetActive(true);
                    break;
                case 29 :
                    button[0].gameObject.SetActive(true);
                    break;
                case 31 :
                    button[1].gameObject.SetActive(true);
                    break;
                }
    }
}
