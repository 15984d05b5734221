/*
 * Tests the village by driving the game through Host commands, then checking saved player data,
 * on-screen text and logged ad lines. A helper writes a save with chosen building levels, a
 * revenue and an altar level, starts the game and opens the village; other tests start the game
 * first and then set coins, crystals or daily bosses. The checks cover hold-to-buy timing, crystal
 * purchases, the per-minute payout, the banner's show and hide, each building's info panel, and
 * the altar's effect on revenue and daily bosses.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>The village's buildings, their prices, revenue and the altar's buffs, and its banner.</summary>
public class VillageTests : Play
{
    /// <summary>A save holding one building's level and revenue and the altar's level; the game starts and goes to the village.</summary>
    static void Village(int id, int level, int altar, ulong revenue = 0)
    {
        // Fresh arrays reset every building's level and revenue to zero, so only the chosen
        // building and slot 7 (the altar) hold values; if id is 7, the altar value overwrites
        // level.
        playerData.villageLevels = new ObscuredInt[playerData.villageCounts];
        playerData.villageRevenues = new ulong[playerData.villageCounts];
        playerData.villageLevels[id] = level;
        playerData.villageRevenues[id] = revenue;
        playerData.villageLevels[7] = altar;
        // The save is written before StartGame, so these values are in place when the game starts.
        SaveSystem.SaveVillageData();
        StartGame();
        Host.Do("click villageButton");
    }

    [Fact]
    public void HeldBuyRepeatsFasterWhileCoinsLastCrystalsBuyOncePerPressAndRevenueIsPaidEachMinute()
    {
        StartGame();
        Host.Do("click villageButton");
        playerData.trunks = 20500; // the hut's first eight levels cost 100 × (1 + 4 + … + 64) = 20400
        playerData.cristal = 30;
        Host.Do("tap building0");
        Host.Do("press buyButton");
        Host.Do("wait 2.5"); // buys at 0, 0.5, 0.9, 1.22 … s: eight, where a steady 0.5 s would give six
        Host.Do("release buyButton");
        Assert.Equal(8, (int)playerData.villageLevels[0]);
        // 20500 minus the 20400 spent on eight levels leaves exactly 100 coins.
        Assert.Equal(100UL, (ulong)playerData.trunks);
        Assert.Equal("<price>\n8100 coin", Shown("price"));
        Assert.Contains("levelText(Clone): Lv 8", Host.Screen());

        Host.Do("click purchaseClose");
        Host.Do("wait 0.6");
        Host.Do("tap building8");
        Host.Do("press buyButton");
        Host.Do("wait 2");
        Host.Do("release buyButton");
        // Two seconds of holding still buy only one crystal level, because a hold does not repeat
        // for crystal buildings.
        Assert.Equal(1, (int)playerData.villageLevels[8]);
        Host.Do("press buyButton");
        Host.Do("release buyButton");
        // A second separate press buys the next level.
        Assert.Equal(2, (int)playerData.villageLevels[8]);
        Assert.Equal(5, (int)playerData.cristal); // 30 - 5 - 20

        // (8 × 9 × 10 + 2 × 3 × 3000) × 1.5 in the village
        Assert.Equal("+28080/min", Shown("perSecondIndicator"));
        // One minute of waiting pays one minute's revenue: 100 + 28080.
        Host.Do("wait 60");
        Assert.Equal(100UL + 28080UL, (ulong)playerData.trunks);
    }

    [Fact]
    public void TheBannerShowsInTheVillageAndHidesBackOnMain()
    {
        StartGame();
        Host.Do("click villageButton");
        // FindLast reads only the latest banner log line, so earlier shown or hidden lines do not
        // affect the check.
        Assert.StartsWith("[Ads] banner shown", Debug.lines.FindLast(l => l.StartsWith("[Ads] banner")));
        Host.Do("click goMainScene");
        Assert.StartsWith("[Ads] banner hidden", Debug.lines.FindLast(l => l.StartsWith("[Ads] banner")));
    }

    [Theory]
    [InlineData(0, 2, 0, "900 coin", "60 coin", "No extra effect (locked)\nBuild the altar to unlock")]
    [InlineData(3, 0, 3, "7280 coin", "0 coin", "Daily boss fights\n+ 3")]
    [InlineData(4, 2, 3, "245700 coin", "9600 coin", "Building prices\n- 8%")]
    [InlineData(8, 1, 0, "20 crystal", "6000 coin", "Boss damage (locked)\nBuild the altar to unlock")]
    [InlineData(8, 1, 3, "18 crystal", "6000 coin", "Boss damage\n+ 105%")]
    public void ATappedBuildingShowsItsPriceRevenueAndAltarEffect(int id, int level, int altar, string price, string revenue, string effect)
    {
        Village(id, level, altar);
        Host.Do("tap building" + id);
        Assert.Equal("<price>\n" + price, Shown("price"));
        Assert.Equal(revenue + "\nper minute", Shown("buildingInformation"));
        Assert.Equal(effect, Shown("additiveEffect"));
    }

    [Theory]
    [InlineData(0, "+300/min", "Village bonus +50%")]
    [InlineData(3, "+411/min", "Village bonus +87%")]
    public void TheVillageAddsHalfAndTheAltarsBonusToTheRevenue(int altar, string perMinute, string bonus)
    {
        Village(0, 4, altar, 200);
        Host.Do("wait 0.1");
        Assert.Equal(perMinute, Shown("perSecondIndicator"));
        Assert.Equal(bonus, Shown("RevenueBonusIndicator"));
        // Back on the main scene, the same saved revenue shows as the plain 200, without the
        // village or altar bonus.
        Host.Do("click goMainScene");
        Host.Do("wait 0.1");
        Assert.Equal("+200/min", Shown("perMinuteText"));
    }

    [Theory]
    [InlineData(0, "2/5")]
    [InlineData(1, "3/6")]
    [InlineData(3, "5/8")]
    public void AltarLevelsRaiseTheDailyBossesOnceOnReturningToMain(int presses, string bosses)
    {
        StartGame();
        playerData.dailyBoss = 2;
        // 10 + 40 + 90 = 140, so three presses spend every crystal.
        playerData.cristal = 140; // altar levels cost 10, 40, 90
        Host.Do("click villageButton");
        Host.Do("tap building7");
        for (int i = 0; i < presses; i++)
        {
            Host.Do("press buyButton");
            Host.Do("release buyButton");
        }
        // Returning to main, visiting the village again and returning once more checks that the
        // rise is applied only once. For example, one press turns 2/5 into 3/6, not 4/7.
        Host.Do("click goMainScene");
        Host.Do("click villageButton");
        Host.Do("click goMainScene");
        Host.Do("wait 0.1");
        Assert.Equal(bosses, Shown("dailyBossText"));
    }
}
