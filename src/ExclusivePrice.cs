/*
 * Fills the exclusive offer panel from the Purchaser store controller. Label 0 gets the localized
 * price, and label 1 gets that price times 100/50 plus the ISO currency code. Each enable also
 * toggles the Boosters by the saved last opened level.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Security = UnityEngine.Purchasing.Security;
using System.Collections;

public class ExclusivePrice : MonoBehaviour
{
    public Text[] PriceText;
    public GameObject[] Boosters;
    public static IStoreController m_StoreController;
    string discount;
    void OnEnable()
    {
        StartCoroutine(TakePrice());
        // Level 12 or below, or no saved key (read as 0), hides every booster.
        if (PlayerPrefs.GetInt("lastOpenedLevel") <= 12)
        {
            foreach (GameObject go in Boosters)
            {
                go.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject go1 in Boosters)
            {
                go1.SetActive(true);
            }
        }
    }

    IEnumerator TakePrice()
    {
        // Prices are read after a 0.2 s wait; if the controller is still null then, both labels
        // keep their old text.
        yield return new WaitForSeconds(0.2f);
        if (Purchaser.m_StoreController != null)
        {
            // Example: 4.00*100/50 = 8.00, which label 1 then shows as "8.00EUR".
            discount = ((Purchaser.m_StoreController.products.WithID("friends_304_exclusive").metadata.localizedPrice * 100) / 50).ToString("##.00"); 
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("friends_304_exclusive").metadata.localizedPriceString;
            PriceText[1].text = discount + Purchaser.m_StoreController.products.WithID("friends_304_exclusive").metadata.isoCurrencyCode;
        }
    }
}
