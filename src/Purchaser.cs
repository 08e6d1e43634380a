using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using System;
using UnityEngine.UI;
using InitScriptName;
using System.Collections.Generic;
using UnityEngine.Networking;
using Facebook.Unity;

public class Purchaser : MonoBehaviour, IStoreListener
{
    public static Purchaser THIS;

    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.example.bubblefriends";

    public static IStoreController m_StoreController;          // Reference to the Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // Reference to store-specific Purchasing subsystems.
    string levelNumber;

    private CrossPlatformValidator validator;

    int buyerCondition;

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct("friends_101_small", ProductType.Consumable);
        builder.AddProduct("friends_102_medium", ProductType.Consumable);
        builder.AddProduct("friends_103_large", ProductType.Consumable);
        builder.AddProduct("friends_104_xl", ProductType.Consumable);
        builder.AddProduct("friends_105_xxl", ProductType.Consumable);
        builder.AddProduct("friends_106_extra", ProductType.Consumable);
        builder.AddProduct("friends_107_super", ProductType.Consumable);

        builder.AddProduct("friends_201_tiny", ProductType.Consumable);
        builder.AddProduct("friends_202_standard", ProductType.Consumable);
        builder.AddProduct("friends_203_big", ProductType.Consumable);
        builder.AddProduct("friends_204_huge", ProductType.Consumable);
        builder.AddProduct("friends_205_mega", ProductType.Consumable);

        builder.AddProduct("friends_301_starter", ProductType.Consumable);
        builder.AddProduct("friends_302_special", ProductType.Consumable);
        builder.AddProduct("friends_303_best", ProductType.Consumable);
        builder.AddProduct("friends_304_exclusive", ProductType.Consumable);

        builder.AddProduct("friends_501_removeads", ProductType.Consumable);

        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable(string pack_name)
    {
        kProductIDConsumable = pack_name;
        BuyProductID(kProductIDConsumable);
    }

    public void BuyNonConsumable(string pack_name)
    {
        BuyProductID(kProductIDNonConsumable);
        Debug.Log("NONCONSUMABLE");
    }

    public void BuySubscription()
    {
    }

    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        var validPurchase = true; // Presume valid for platforms with no R.V.


        #if UNITY_ANDROID || UNITY_IOS || UNITY_STANDALONE_OSX
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.OSXPlayer)) {
                
                try {
                    IPurchaseReceipt[] results = validator.Validate(args.purchasedProduct.receipt);
                    UnityEngine.Debug.Log("Receipt is valid. Contents:");
                    foreach (IPurchaseReceipt receipt in results) {
                        UnityEngine.Debug.Log(receipt.productID);
                        UnityEngine.Debug.Log(receipt.purchaseDate);
                        UnityEngine.Debug.Log(receipt.transactionID);

                        GooglePlayReceipt google = receipt as GooglePlayReceipt;
                        if (null != google) {
                            UnityEngine.Debug.Log(google.purchaseState);
                            UnityEngine.Debug.Log(google.purchaseToken);
                        }

                        AppleInAppPurchaseReceipt apple = receipt as AppleInAppPurchaseReceipt;
                        if (null != apple) {
                            UnityEngine.Debug.Log(apple.originalTransactionIdentifier);
                            UnityEngine.Debug.Log(apple.subscriptionExpirationDate);
                            UnityEngine.Debug.Log(apple.cancellationDate);
                            UnityEngine.Debug.Log(apple.quantity);
                        }
                    }
            } catch (IAPSecurityException) {
                UnityEngine.Debug.Log("Invalid receipt, not unlocking content");
                validPurchase = false;
            }
        }
        #endif


        if (validPurchase) {
            if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PurchaseSuccededInit();
            }
        }


        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public void PurchaseSuccededInit()
    {
        int fb_quantity = (PlayerPrefs.GetInt("RG_number") + 1) / 2;
        if (PlayerPrefs.GetInt("buyer") == 0)
        {
            Dictionary<string, string> uniqueBuyerValues = new Dictionary<string, string>();
            uniqueBuyerValues.Add("af_currency", "0");
            uniqueBuyerValues.Add("af_revenue", "0");
            uniqueBuyerValues.Add("af_quantity", "0");

            AppsFlyer.trackRichEvent("unique_buyer", uniqueBuyerValues);
        }

        buyerCondition = PlayerPrefs.GetInt("buyer");
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);

        if (GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.activeSelf)
        {

        }
        if (PlayerPrefs.GetInt("lastOpenedLevel").ToString().Length == 1)
        {
            levelNumber = "000" + PlayerPrefs.GetInt("lastOpenedLevel").ToString() + "Level";
        }
        else if (PlayerPrefs.GetInt("lastOpenedLevel").ToString().Length == 2)
        {
            levelNumber = "00" + PlayerPrefs.GetInt("lastOpenedLevel").ToString() + "Level";
        }
        else if (PlayerPrefs.GetInt("lastOpenedLevel").ToString().Length == 3)
        {
            levelNumber = "0" + PlayerPrefs.GetInt("lastOpenedLevel").ToString() + "Level";
        }
        else if (PlayerPrefs.GetInt("lastOpenedLevel").ToString().Length == 4)
        {
            levelNumber = PlayerPrefs.GetInt("lastOpenedLevel").ToString() + "Level";
        }

        switch (kProductIDConsumable)
        {
            case "friends_101_small":
                InitScript.Instance.AddGems(40);
                if (buyerCondition <= 1)
                {
                    PlayerPrefs.SetInt("buyer", 1);
                }
                InOutManager.instance.shopshow(1, 0, "Small");

                Dictionary<string, string> eventValues_101small = new Dictionary<string, string>();

                eventValues_101small.Add("af_currency", "USD");
                eventValues_101small.Add("af_revenue", "1.99");
                eventValues_101small.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("101_small", eventValues_101small);

                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("101_small", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("101_small", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }

                break;
            case "friends_102_medium":

                InitScript.Instance.AddGems(100);

                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(2);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(2);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 1)
                {
                    PlayerPrefs.SetInt("buyer", 1);
                }
                InOutManager.instance.shopshow(1, 99, "Medium");

                Dictionary<string, string> eventValues_102medium = new Dictionary<string, string>();

                eventValues_102medium.Add("af_currency", "USD");
                eventValues_102medium.Add("af_revenue", "4.99");
                eventValues_102medium.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("102_medium", eventValues_102medium);

                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("102_medium", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("102_medium", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }

                break;
            case "friends_103_large":
                PlayerPrefs.SetInt("remove_ads", 5);
                InitScript.Instance.AddGems(250);
                if (buyerCondition <= 2)
                {
                    PlayerPrefs.SetInt("buyer", 2);
                }
                InOutManager.instance.shopshow(1, 0, "Large");

                Dictionary<string, string> eventValues_103large = new Dictionary<string, string>();

                eventValues_103large.Add("af_currency", "USD");
                eventValues_103large.Add("af_revenue", "9.99");
                eventValues_103large.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("103_large", eventValues_103large);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("103_large", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("103_large", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;
            case "friends_104_xl":
                PlayerPrefs.SetInt("remove_ads", 5);
                InitScript.Instance.AddGems(600);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(2);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(2);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 2)
                {
                    PlayerPrefs.SetInt("buyer", 2);
                }

                Dictionary<string, string> eventValues_104xl = new Dictionary<string, string>();

                eventValues_104xl.Add("af_currency", "USD");
                eventValues_104xl.Add("af_revenue", "19.99");
                eventValues_104xl.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("104_xl", eventValues_104xl);
                InOutManager.instance.shopshow(1, 99, "XL");
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("104_xl", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("104_xl", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;
            case "friends_105_xxl":
                PlayerPrefs.SetInt("remove_ads", 5);
                InitScript.Instance.AddGems(1500);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(4);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(4);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 3)
                {
                    PlayerPrefs.SetInt("buyer", 3);
                }


                Dictionary<string, string> eventValues_105xxl = new Dictionary<string, string>();

                eventValues_105xxl.Add("af_currency", "USD");
                eventValues_105xxl.Add("af_revenue", "39.99");
                eventValues_105xxl.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("105_xxl", eventValues_105xxl);
                InOutManager.instance.shopshow(1, 99, "XXL");
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("105_xxl", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("105_xxl", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;
            case "friends_106_extra":
                PlayerPrefs.SetInt("remove_ads", 5);
                InitScript.Instance.AddGems(2500);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(6);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(6);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }

                Dictionary<string, string> eventValues_106extra = new Dictionary<string, string>();

                eventValues_106extra.Add("af_currency", "USD");
                eventValues_106extra.Add("af_revenue", "59.99");
                eventValues_106extra.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("106_extra", eventValues_106extra);
                InOutManager.instance.shopshow(1, 99, "Extra");
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("106_extra", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("106_extra", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;
            case "friends_107_super":
                PlayerPrefs.SetInt("remove_ads", 5);
                InitScript.Instance.AddGems(3500);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(8);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(8);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 4)
                {
                    PlayerPrefs.SetInt("buyer", 4);
                }

                Dictionary<string, string> eventValues_107super = new Dictionary<string, string>();

                eventValues_107super.Add("af_currency", "USD");
                eventValues_107super.Add("af_revenue", "79.99");
                eventValues_107super.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("107_super", eventValues_107super);

                InOutManager.instance.shopshow(1, 99, "Super");
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("107_super", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("107_super", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            case "friends_201_tiny":
                InitScript.Instance.AddGems(60);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 1);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 1);
                if (buyerCondition <= 1)
                {
                    PlayerPrefs.SetInt("buyer", 1);
                }



                InOutManager.instance.bannershow(60, 0, 1, 1);


                Dictionary<string, string> eventValues_201tiny = new Dictionary<string, string>();

                eventValues_201tiny.Add("af_currency", "USD");
                eventValues_201tiny.Add("af_revenue", "0.99");
                eventValues_201tiny.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("201_tiny", eventValues_201tiny);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("201_tiny", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("201_tiny", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }

                break;

            case "friends_202_standard":
                InitScript.Instance.AddGems(250);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 2);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 1);

                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(4);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(4);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 2)
                {
                    PlayerPrefs.SetInt("buyer", 2);
                }

                Dictionary<string, string> eventValues_202standard = new Dictionary<string, string>();

                eventValues_202standard.Add("af_currency", "USD");
                eventValues_202standard.Add("af_revenue", "6.99");
                eventValues_202standard.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("202_standard", eventValues_202standard);

                InOutManager.instance.bannershow(250, 100, 2, 1);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("202_standard", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("202_standard", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            case "friends_203_big":
                InitScript.Instance.AddGems(1500);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 2);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 2);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(6);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(6);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 3)
                {
                    PlayerPrefs.SetInt("buyer", 3);
                }

                Dictionary<string, string> eventValues_203big = new Dictionary<string, string>();

                eventValues_203big.Add("af_currency", "USD");
                eventValues_203big.Add("af_revenue", "29.99");
                eventValues_203big.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("203_big", eventValues_203big);

                InOutManager.instance.bannershow(1500, 101, 2, 2);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("203_big", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("203_big", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            case "friends_204_huge":
                InitScript.Instance.AddGems(3500);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 3);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 2);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(8);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(8);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 4)
                {
                    PlayerPrefs.SetInt("buyer", 4);
                }

                Dictionary<string, string> eventValues_204huge = new Dictionary<string, string>();

                eventValues_204huge.Add("af_currency", "USD");
                eventValues_204huge.Add("af_revenue", "69.99");
                eventValues_204huge.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("204_huge", eventValues_204huge);

                InOutManager.instance.bannershow(3500, 102, 3, 2);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("204_huge", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("204_huge", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            case "friends_205_mega":

                InitScript.Instance.AddGems(7000);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 4);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 4);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(12);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(12);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }

                Dictionary<string, string> eventValues_205mega = new Dictionary<string, string>();

                eventValues_205mega.Add("af_currency", "USD");
                eventValues_205mega.Add("af_revenue", "99.99");
                eventValues_205mega.Add("af_quantity", "1");
                AppsFlyer.trackRichEvent("205_mega", eventValues_205mega);

                InOutManager.instance.bannershow(7000, 103, 4, 4);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("205_mega", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("205_mega", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            case "friends_301_starter":
                InitScript.Instance.AddGems(40);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 4);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 1);
                if (buyerCondition <= 1)
                {
                    PlayerPrefs.SetInt("buyer", 1);
                }

                Dictionary<string, string> eventValues_301starter = new Dictionary<string, string>();

                eventValues_301starter.Add("af_currency", "USD");
                eventValues_301starter.Add("af_revenue", "0.99");
                eventValues_301starter.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("301_starter", eventValues_301starter);

                GameObject.Find("Canvas").transform.Find("StarterPack").gameObject.SetActive(false);
                InOutManager.instance.startAnimationInApp(40, 0, 4, 1);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("301_starter", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("301_starter", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            case "friends_302_special":

                InitScript.Instance.AddGems(250);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 2);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 1);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(4);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(4);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 2)
                {
                    PlayerPrefs.SetInt("buyer", 2);
                }

                Dictionary<string, string> eventValues_302special = new Dictionary<string, string>();

                eventValues_302special.Add("af_currency", "USD");
                eventValues_302special.Add("af_revenue", "6.99");
                eventValues_302special.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("302_special", eventValues_302special);

                GameObject.Find("Canvas").transform.Find("SpecialOffer").gameObject.SetActive(false);
                InOutManager.instance.startAnimationInApp(250, 100, 2, 1);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("302_special", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("302_special", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            case "friends_303_best":
                InitScript.Instance.AddGems(250);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 1);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(2);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(2);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }
                if (buyerCondition <= 2)
                {
                    PlayerPrefs.SetInt("buyer", 2);
                }

                Dictionary<string, string> eventValues_303best = new Dictionary<string, string>();

                eventValues_303best.Add("af_currency", "USD");
                eventValues_303best.Add("af_revenue", "5.99");
                eventValues_303best.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("303_best", eventValues_303best);

                GameObject.Find("Canvas").transform.Find("BestDeal").gameObject.SetActive(false);
                InOutManager.instance.startAnimationInApp(250, 99, 1, 0);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("303_best", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("303_best", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;
            case "friends_304_exclusive":
                InitScript.Instance.AddGems(3500);
                PlayerPrefs.SetInt("" + BoostType.FireBallBoost, PlayerPrefs.GetInt("" + BoostType.FireBallBoost) + 3);
                PlayerPrefs.SetInt("" + BoostType.ColorBallBoost, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost) + 2);
                switch (InitScript.Instance.LifesUnlimited)
                {
                    case 0:

                        InitScript.Instance.LifesUnlimitedOpen(8);
                        InitScript.Instance.LifesObjectChange();

                        break;

                    case 1:
                        InitScript.Instance.LifesUnlimitedAdd(8);
                        NotificationManager.Cancel(4);
                        break;
                    default:
                        break;
                }

                Dictionary<string, string> eventValues_304exclusive = new Dictionary<string, string>();

                eventValues_304exclusive.Add("af_currency", "USD");
                eventValues_304exclusive.Add("af_revenue", "69.99");
                eventValues_304exclusive.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("304_exclusive", eventValues_304exclusive);

                GameObject.Find("Canvas").transform.Find("ExclusiveOffer").gameObject.SetActive(false);
                InOutManager.instance.startAnimationInApp(3500, 102, 3, 2);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("304_exclusive", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("304_exclusive", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;
            case "friends_501_removeads":
                PlayerPrefs.SetInt("remove_ads", 5);


                Dictionary<string, string> eventValues_501 = new Dictionary<string, string>();

                eventValues_501.Add("af_currency", "USD");
                eventValues_501.Add("af_revenue", "1.99");
                eventValues_501.Add("af_quantity", "1");

                AppsFlyer.trackRichEvent("501_removeads", eventValues_501);


                GameObject.Find("Canvas").transform.Find("RemoveAdsShop").gameObject.SetActive(false);
                GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(false);
                if (PlayerPrefs.GetInt("RewadLevels") == 0)
                {
                    LogINAPPEvent("501_removeads", 0, PlayerPrefs.GetInt("lastOpenedLevel"), 1);
                }
                else
                {
                    LogINAPPEvent("501_removeads", fb_quantity, PlayerPrefs.GetInt("lastOpenedLevel_rewarded"), 1);
                }
                break;

            default:
                break;
        }


        Dictionary<string, string> eventValues = new Dictionary<string, string>();

        eventValues.Add("af_currency", "0");
        eventValues.Add("af_revenue", "0");
        eventValues.Add("af_quantity", "1");

        AppsFlyer.trackRichEvent("InAppCount", eventValues);


    }
    public void LogINAPPEvent(string label, int game_Index, int level_Index, double valToSum)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict["Label"] = label;
        dict["Game_Index"] = game_Index;
        dict["Level_Index"] = level_Index;

        FB.LogAppEvent(
          "IN APP",
          (float)valToSum, dict);
    }
}
