/*
 * Decides at startup whether to ask for data consent. With no stored consent flag and network
 * access, it hides the play and Facebook buttons and, a second later, reads a store product's
 * currency code. A code containing any listed currency shows the popup until AcceptConditions
 * runs; otherwise consent is recorded at once. AcceptConditions stores the flag so later launches
 * skip this, notifies AdmostStart on Admost and restores the buttons.
 */
using UnityEngine;

using UnityEngine.Purchasing;
using System;
using UnityEngine.SceneManagement;

public class GDPR : MonoBehaviour
{
    public string Country;
    public static IStoreController m_StoreController;
    public static bool check = false;

    public GameObject Admost;
    public GameObject GDPRpop;

    public GameObject PlayBtn;
    public GameObject FacebookButton;

    //EUR is all members
    private string[] _euCurrencyCodes = new string[] { "EUR", "ALL", "AZN", "BYN", "BAM", "BGN", "HRK", "CZK", "DKK", "HUF", "ISK", "CHF", "MKD", "NOK", "PLN", "RON", "RSD", "SEK", "CHF", "GBP" };

    void Start()
    {
        // GetInt returns 0 for a missing key and AcceptConditions stores 5, so only a device that
        // has not accepted yet reaches the popup.
        if (PlayerPrefs.GetInt("gdpr") == 0 && Application.internetReachability != NetworkReachability.NotReachable)
        {
            Debug.Log("OpenGDPR");
            PlayBtn.gameObject.SetActive(false);
            FacebookButton.gameObject.SetActive(false);
            Invoke("OpenGDPR", 1f);
        }
    }
    void OpenGDPR()
    {
        if (Purchaser.m_StoreController != null)
        {
            Country = Purchaser.m_StoreController.products.WithID("friends_101_small").metadata.isoCurrencyCode;
            Debug.Log("Country" + Country);
            CheckEU();
        }
        else
        {
            // Without a store controller no currency is known, so the buttons come back without
            // storing consent and the check repeats on the next launch.
            ButtonsOpen();
        }
    }
    void CheckEU()
    {
        foreach (var field in _euCurrencyCodes)
        {
            if (Country.Contains(field))
            {
                Debug.Log("EU Vatandaşı: " + field);
                GDPRpop.gameObject.SetActive(true);
                check = true;
            }
        }
        if (check == false)
        {
            GDPRpop.gameObject.SetActive(true);
            AcceptConditions();
        }
    }

    public void AcceptConditions()
    {
        PlayerPrefs.SetInt("gdpr", 5);
        Admost.gameObject.GetComponent<AdmostStart>().GdprCondition();

        GDPRpop.gameObject.SetActive(false);
        ButtonsOpen();
    }
    public void ButtonsOpen()
    {
        PlayBtn.gameObject.SetActive(true);
        FacebookButton.gameObject.SetActive(true);
    }

    public void Privacy()
    {
        Application.OpenURL("http://obbenia.com/policy/bubble_friends.html");
    }
    public void Terms()
    {
        Application.OpenURL("http://obbenia.com/policy/terms_and_conditions.html");
    }
}
