using InitScriptName;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameScene
{
    public StoreTests()
    {
        Purchaser.m_StoreController = null;
        PlayedBefore();
        SceneManager.LoadScene("map");
        Engine.Frames(5);
    }

    [Fact]
    public void TheShopShowsTheStorePrices()
    {
        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        Engine.Frames(1);
        Assert.Equal("0.99 USD", GameObject.Find("Canvas/GemsShop/Shop1/Price0").GetComponent<Text>().text);
    }

    [Fact]
    public void TheShopShowsTheVariantOfTheBuyersTier()
    {
        PlayerPrefs.SetInt("buyer", 2);
        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        Assert.True(GameObject.Find("Canvas/GemsShop/Shop3") != null);
        Assert.True(GameObject.Find("Canvas/GemsShop/Shop1") == null);
    }

    [Fact]
    public void AnUnpaidPurchaseGivesNothingAndAPaidOneGivesThePackOnce()
    {
        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        Purchaser purchaser = Object.FindObjectOfType<Purchaser>();
        purchaser.BuyConsumable("friends_101_small");
        Engine.Frames(5);
        Assert.Equal(0, InitScript.Gems);
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));

        Store.Pays = true;
        purchaser.BuyConsumable("friends_101_small");
        Engine.Frames(120);
        Assert.Equal(40, InitScript.Gems);
        Assert.Equal(40, PlayerPrefs.GetInt("Gems"));
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
    }
}
