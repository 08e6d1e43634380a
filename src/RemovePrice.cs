/*
 * Writes the remove-ads product's localized price into one label on each enable. With a null store
 * controller the label keeps its text.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Security = UnityEngine.Purchasing.Security;

public class RemovePrice : MonoBehaviour
{
    public Text PriceText;
    void OnEnable ()
    {
        if (Purchaser.m_StoreController != null)
        {
            PriceText.text = Purchaser.m_StoreController.products.WithID("friends_501_removeads").metadata.localizedPriceString;
        }
    }

    void Update ()
    {

    }
}
