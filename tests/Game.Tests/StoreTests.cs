/*
 * Drives the gem shop on the map scene through its buttons and checks the prices shown, the shop
 * variant for the buyer tier, and the goods each purchase writes to PlayerPrefs. Before each test,
 * the constructor clears the store controller, calls PlayedBefore, loads the map and waits five
 * frames. Purchases are checked through the Gems, buyer, FireBallBoost and remove_ads counters,
 * which add up across the steps.
 */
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
        // Set to null before the map loads, so the scene starts without a store controller held in
        // this static field.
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
        Assert.Equal("0.99 USD", GameObject.Find("Canvas/GemsShop/Shop1/Small/Price").GetComponent<Text>().text);
    }

    [Fact]
    public void TheShopShowsTheVariantOfTheBuyersTier()
    {
        // Tier 2 is set before the shop opens, and the asserts expect Shop3 to be present and
        // Shop1 to be absent.
        PlayerPrefs.SetInt("buyer", 2);
        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        Assert.True(GameObject.Find("Canvas/GemsShop/Shop3") != null);
        Assert.True(GameObject.Find("Canvas/GemsShop/Shop1") == null);
    }

    [Fact]
    public void EachKindOfProductIsBoughtByItsButtonAndGivesItsGoodsOnceWhenPaid()
    {
        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        Assert.True(Engine.ClickButton("Canvas/GemsShop/Shop1/Small"));
        Engine.Frames(5);
        // Store.Pays is still unset here, so this click adds no gems.
        Assert.Equal(0, InitScript.Gems);

        Store.Pays = true;
        Assert.True(Engine.ClickButton("Canvas/GemsShop/Shop1/Small"));
        Engine.Seconds(2f);
        Assert.Equal(40, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(1, PlayerPrefs.GetInt("buyer"));
        // The second tier's banner pack: gems and boost balls.
        GameObject.Find("Canvas").transform.Find("GemsShop").gameObject.SetActive(true);
        Assert.True(Engine.ClickButton("Canvas/GemsShop/Banners/Banner2/Buy"));
        Engine.Seconds(6f);
        // The totals add up: the 40 from the small pack plus 250 from Banner2.
        Assert.Equal(40 + 250, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(2, PlayerPrefs.GetInt("" + BoostType.FireBallBoost));
        Assert.False(Open("GemsShop"));
        // An offer the map opens closes once bought.
        Assert.True(Engine.ClickButton("Canvas/StarterPackButton"));
        Assert.True(Engine.ClickButton("Canvas/StarterPack/Buy"));
        Engine.Seconds(2f);
        // 40 + 250 + 40 = 330 after the starter pack, which also raises FireBallBoost from 2 to 6.
        Assert.Equal(40 + 250 + 40, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(2 + 4, PlayerPrefs.GetInt("" + BoostType.FireBallBoost));
        Assert.False(Open("StarterPack"));
        Assert.True(Engine.ClickButton("Canvas/RemoveAdsButton"));
        Assert.True(Engine.ClickButton("Canvas/RemoveAdsShop/Buy"));
        Engine.Frames(5);
        Assert.Equal(5, PlayerPrefs.GetInt("remove_ads"));
        Assert.False(Open("RemoveAdsShop"));
        Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
    }
}
