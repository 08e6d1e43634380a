/*
 * Fills six shop price labels from the Purchaser store controller on each enable. Before that, it
 * hides the remove-ads offer for players whose saved remove_ads value is 5.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Security = UnityEngine.Purchasing.Security;

public class ShopPrices3 : MonoBehaviour
{
    public Text[] PriceText;
    public static IStoreController m_StoreController;
    public GameObject[] removeAds;
    public GameObject removeAdsButton;
    void OnEnable()
    {
        // Only the exact value 5 hides these objects; any other value, including a missing key
        // read as 0, leaves them as they are in the scene.
        if (PlayerPrefs.GetInt("remove_ads") == 5)
        {
            foreach (GameObject go in removeAds)
            {
                go.SetActive(false);
            }
            removeAdsButton.gameObject.SetActive(false);
        }

        // PriceText needs at least six entries. Labels 0–4 map to small, large, xl, xxl and extra,
        // and index 5 is always the remove-ads price, even when that offer is hidden.
        if (Purchaser.m_StoreController != null)
        {
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("friends_101_small").metadata.localizedPriceString;
            PriceText[1].text = Purchaser.m_StoreController.products.WithID("friends_103_large").metadata.localizedPriceString;
            PriceText[2].text = Purchaser.m_StoreController.products.WithID("friends_104_xl").metadata.localizedPriceString;
            PriceText[3].text = Purchaser.m_StoreController.products.WithID("friends_105_xxl").metadata.localizedPriceString;
            PriceText[4].text = Purchaser.m_StoreController.products.WithID("friends_106_extra").metadata.localizedPriceString;
            PriceText[5].text = Purchaser.m_StoreController.products.WithID("friends_501_removeads").metadata.localizedPriceString;
        }
    }
}
