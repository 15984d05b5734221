/*
 * Opens the shop from the main scene with chosen coins and crystals. It checks which purchases
 * change playerData and the price labels. OpenShop sets trunks and cristal after StartGame, clicks
 * the shop button and, when a tab is given, that tab's button, so the tab's items can be found by
 * name. Expected prices come from ShopScene.petPrices and costumePrices where a test needs them.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop's pets, costumes, coins for crystals, remove ads and store purchases.</summary>
public class ShopTests : Play
{
    static void OpenShop(ulong coins, int crystals, string tab = null)
    {
        StartGame();
        playerData.trunks = coins;
        playerData.cristal = crystals;
        Host.Do("click shopButton");
        Host.Do("wait 0.1");
        if (tab != null)
            Host.Do("click " + tab + "TabButton");
    }

    /// <summary>
    /// Pet 0 costs 10000 coins and pet 6 costs 50 crystals; one short changes nothing, and the
    /// label keeps showing the price.
    /// </summary>
    [Theory]
    [InlineData(0, 10000, 0, true)]
    [InlineData(0, 9999, 0, false)]
    [InlineData(6, 0, 50, true)]
    [InlineData(6, 0, 49, false)]
    public void APetIsBoughtOnlyWithEnoughCoinsOrCrystals(int pet, int coins, int crystals, bool bought)
    {
        OpenShop((ulong)coins, crystals);
        Host.Do("tap petItem" + pet);
        Host.Do("wait 0.1");

        Assert.Equal(bought ? 1 : 0, (int)playerData.pets[pet]);
        Assert.Equal(bought ? 0UL : (ulong)coins, (ulong)playerData.trunks);
        Assert.Equal(bought ? 0 : crystals, (int)playerData.cristal);
        Assert.Equal(bought ? "Owned" : ShopScene.petPrices[pet].ToString(), Shown("petItem" + pet + "Price"));
    }

    [Theory]
    [InlineData(7, 3000000, 0)]
    [InlineData(8, 0, 500)]
    public void ABoughtCostumeIsEquippedAndWornOnThePlayer(int costume, int coins, int crystals)
    {
        OpenShop((ulong)coins, crystals, "costume");
        Host.Do("tap costumeItem" + costume);
        Assert.True((bool)playerData.costumes[costume]);
        Assert.Equal(costume, (int)playerData.myCostume);
        Assert.Equal(0UL, (ulong)playerData.trunks);
        Assert.Equal(0, (int)playerData.cristal);
        Assert.Equal("Equip", Shown("costumeItem" + costume + "Price"));
        // Equipping the new costume takes the outline off costume 0.
        Assert.Equal(Vector2.zero, GameObject.Find("costumeItem0").GetComponent<Outline>().effectDistance);

        Host.Do("click goMainScene");
        Host.Do("wait 0.1");
        Sprite[] frames = GameObject.Find("player").GetComponent<AdvancedAnimator>().animationResources;
        // Costume 7 has 9 animation frames and costume 8 has 5, frame 4 comes from the costume's
        // folder, and a sukso object exists only with costume 8.
        Assert.Equal(costume == 7 ? 9 : 5, frames.Length);
        Assert.Equal("ImageResources/chopper/" + costume + "/4", frames[4].name);
        Assert.Equal(costume == 8, GameObject.Find("sukso") != null);
    }

    [Theory]
    [InlineData(false, 1, 0)]
    [InlineData(true, 0, 3)]
    public void OnlyAnOwnedCostumeIsEquippedWithoutPaying(bool owned, int shortBy, int equipped)
    {
        // One coin short of costume 3 buys nothing; if it is already owned it is equipped and the
        // coins stay untouched.
        OpenShop((ulong)(ShopScene.costumePrices[3] - shortBy), 0, "costume");
        playerData.costumes[3] = owned;
        Host.Do("tap costumeItem3");
        Assert.Equal(owned, (bool)playerData.costumes[3]);
        Assert.Equal(equipped, (int)playerData.myCostume);
        Assert.Equal((ulong)(ShopScene.costumePrices[3] - shortBy), (ulong)playerData.trunks);
    }

    /// <summary>
    /// At high score 100 a crystal buys 5 * 100 = 500 coins, so 3 cost 1500; altar level 1 raises
    /// this to 1890. Asking for 6 of 5 owned crystals buys nothing, and "-3" costs 0.
    /// </summary>
    [Theory]
    [InlineData("3", 1500, 2, 1500, 0)]
    [InlineData("3", 1890, 2, 1890, 1)]
    [InlineData("6", 3000, 5, 0, 0)]
    [InlineData("-3", 0, 5, 0, 0)]
    public void CrystalsBuyFiveTimesTheHighScoreInCoinsEachPlusTheAltarsBuff(string count, int cost, int crystalsLeft, int coins, int altar)
    {
        playerData.highScore = 100;
        OpenShop(0, 5, "cristal");
        playerData.villageLevels[7] = altar;
        // The buff values are recomputed after the altar level changes, so the cost text includes
        // the altar's buff.
        VillageBuffSystem.UpdateBuffValues();
        Host.Do("click buyCoinButton");
        Host.Do("wait 0.6");
        Host.Do("type coinInputField " + count);
        Assert.Equal(cost + " coin", Shown("coinCostText"));
        Host.Do("click buyCoinConfirm");
        Host.Do("wait 0.6");

        Assert.Equal(crystalsLeft, (int)playerData.cristal);
        Assert.Equal((ulong)coins, (ulong)playerData.trunks);
        // The panel closes whether or not coins were bought.
        Assert.False(Open("buyCoinPanel"));
    }

    [Theory]
    [InlineData(5000000, true)]
    [InlineData(4999999, false)]
    public void AdsAreRemovedForFiveMillionCoins(int coins, bool removed)
    {
        // Removing ads costs exactly 5000000 coins; one coin less leaves the coins and the price
        // label as they were.
        OpenShop((ulong)coins, 0, "cristal");
        Host.Do("click removeAdsButton");
        Assert.Equal(removed, (bool)playerData.removeAds);
        Assert.Equal(removed ? 0UL : (ulong)coins, (ulong)playerData.trunks);
        Assert.Equal(removed ? "Owned" : "5000000", Shown("removeAdsPrice"));
    }

    [Theory]
    [InlineData(false, 0)]
    [InlineData(true, 450)]
    public void StorePurchasesCreditOnlyWhenTheStorePays(bool pays, int crystals)
    {
        OpenShop(0, 0, "cristal");
        // storePays decides whether these store buttons complete; the finally clears it so a
        // failing click cannot leave it set for later tests.
        UnityPurchasing.storePays = pays;
        try
        {
            Host.Do("click removeAdsStoreButton");
            Host.Do("click buy450cristal");
        }
        finally
        {
            UnityPurchasing.storePays = false;
        }
        Assert.Equal(pays, (bool)playerData.removeAds);
        Assert.Equal(crystals, (int)playerData.cristal);
    }

    [Fact]
    public void ATabButtonShowsItsPageAlone()
    {
        OpenShop(0, 0, "costume");
        // Only the costume page's items can be found; pet items and the coin button of other pages
        // cannot.
        Assert.NotNull(GameObject.Find("costumeItem0"));
        Assert.Null(GameObject.Find("petItem0"));
        Assert.Null(GameObject.Find("buyCoinButton"));
    }
}
