/*
 * When its object is enabled, reads the saved integer under the RG_number key and switches on one
 * of two parallel sets of popup objects, each set made of a heading, a description, an image and a
 * button. The four arrays are indexed together, so slot 0 and slot 1 must each hold matching
 * objects in every array. Odd values from 1 to 31 choose a set, alternating between them, and
 * every other value leaves the popup unchanged. Start and Update are empty, so all work happens in
 * OnEnable.
 */
using UnityEngine;

public class RewardPopup : MonoBehaviour
{
    /// <summary>
    /// Images for the two variants; index 0 and index 1 are both used, so the array needs at least
    /// two entries.
    /// </summary>
    public GameObject[] gameImage;
    public GameObject[] headText;
    public GameObject[] descText;
    public GameObject[] button;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs each time the object becomes active; it only turns objects on and never off, so objects
    /// turned on in an earlier enable stay active if the stored value changed in between.
    /// </summary>
    private void OnEnable() {
        // GetInt returns 0 when the key was never saved, and 0 matches no case, so a fresh install
        // shows none of the objects.
        switch(PlayerPrefs.GetInt("RG_number")){
                // Values that leave 1 when divided by 4 (1, 5, 9 up to 29) use set 0; for example
                // 9 = 2*4 + 1 shows the index 0 objects.
                case 1 :
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                // Values that leave 3 when divided by 4 (3, 7, 11 up to 31) use set 1; 11 = 2*4 +
                // 3 shows the index 1 objects.
                case 3:
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                case 5:
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                case 7 :
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                case 9:
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                case 11 :
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                case 13 :
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                case 15 :
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                case 17 :
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                case 19 :
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                case 21 :
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                case 23 :
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                case 25 :
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                case 27 :
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                case 29 :
                    headText[0].gameObject.SetActive(true);
                    descText[0].gameObject.SetActive(true);
                    gameImage[0].gameObject.SetActive(true);
                    button[0].gameObject.SetActive(true);
                    break;
                // 31 is the highest value handled; 32, and every even value, falls through with
                // nothing activated.
                case 31 :
                    headText[1].gameObject.SetActive(true);
                    descText[1].gameObject.SetActive(true);
                    gameImage[1].gameObject.SetActive(true);
                    button[1].gameObject.SetActive(true);
                    break;
                }
    }
}
