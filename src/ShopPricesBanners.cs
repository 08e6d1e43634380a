/*
 * Fills five banner offers from the Purchaser store controller on enable. PriceText gets each
 * product's localized price, and DiscountPriceText gets a larger figure derived from it plus the
 * currency code. The discount array holds the five formatted figures between those two steps.
 * Enabling also shows the Boosters only past level 13.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Security = UnityEngine.Purchasing.Security;

public class ShopPricesBanners : MonoBehaviour
{
    public Text[] PriceText;
    public Text[] DiscountPriceText;
    public GameObject[] Boosters;
    public static IStoreController m_StoreController;
    string[] discount = new string[5];
    void OnEnable()
    {
        // The threshold here is 13, one above the single-offer panels, and a missing key reads as
        // 0 and hides the boosters.
        if (PlayerPrefs.GetInt("lastOpenedLevel") <= 13)
        {
            foreach(GameObject go in Boosters)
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

        // This runs at once in OnEnable with no delay, so a controller set later is only used on
        // the next enable; while it is null, all ten labels keep their text.
        if (Purchaser.m_StoreController != null)
        {
            // Each product has its own divisor: tiny 50, standard 60, big 70, huge 75, mega 40.
            // For example, a mega price of 2.00 gives 2.00*100/40 = 5.00.
            discount[0] = ((Purchaser.m_StoreController.products.WithID("friends_201_tiny").metadata.localizedPrice * 100) / 50).ToString("##.00");
            discount[1] = ((Purchaser.m_StoreController.products.WithID("friends_202_standard").metadata.localizedPrice * 100) / 60).ToString("##.00");
            discount[2] = ((Purchaser.m_StoreController.products.WithID("friends_203_big").metadata.localizedPrice * 100) / 70).ToString("##.00");
            discount[3] = ((Purchaser.m_StoreController.products.WithID("friends_204_huge").metadata.localizedPrice * 100) / 75).ToString("##.00");
            discount[4] = ((Purchaser.m_StoreController.products.WithID("friends_205_mega").metadata.localizedPrice * 100) / 40).ToString("##.00"); 
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("friends_201_tiny").metadata.localizedPriceString;
            PriceText[1].text = Purchaser.m_StoreController.products.WithID("friends_202_standard").metadata.localizedPriceString;
            PriceText[2].text = Purchaser.m_StoreController.products.WithID("friends_203_big").metadata.localizedPriceString;
            PriceText[3].text = Purchaser.m_StoreController.products.WithID("friends_204_huge").metadata.localizedPriceString;
            PriceText[4].text = Purchaser.m_StoreController.products.WithID("friends_205_mega").metadata.localizedPriceString;
            // Index i of DiscountPriceText pairs with discount[i] and the same product, so both
            // label arrays need at least five entries. The code follows without a space, as in
            // "5.00USD".
            DiscountPriceText[0].text = discount[0] + Purchaser.m_StoreController.products.WithID("friends_201_tiny").metadata.isoCurrencyCode;
            DiscountPriceText[1].text = discount[1] + Purchaser.m_StoreController.products.WithID("friends_202_standard").metadata.isoCurrencyCode;
            DiscountPriceText[2].text = discount[2] + Purchaser.m_StoreController.products.WithID("friends_203_big").metadata.isoCurrencyCode;
            DiscountPriceText[3].text = discount[3] + Purchaser.m_StoreController.products.WithID("friends_204_huge").metadata.isoCurrencyCode;
            DiscountPriceText[4].text = discount[4] + Purchaser.m_StoreController.products.WithID("friends_205_mega").metadata.isoCurrencyCode;
        }
    }
}
