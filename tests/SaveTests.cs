/*
 * Calls SaveSystem's four save and load pairs directly, without a scene, and checks that
 * playerData values survive a round trip through the test's save folder. Each test loads first, so
 * playerData starts from what a missing save gives. The boss tests write a save with chosen day
 * and count fields and load it again to see how LoadTheGame refills dailyBoss. Today is the
 * current local date as a yyyyMMdd number, the form the asserts expect in savedDay.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Saves kept between runs, and the daily boss count refilled on a new day.</summary>
public class SaveTests : Fresh
{
    static int Today
    {
        // The date is written as eight digits, year, month and day, and parsed as an int so it can
        // be compared with savedDay.
        get { return Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd")); }
    }

    [Fact]
    public void TheFourSavesComeBackAfterARestart()
    {
        SaveSystem.LoadTheGame();
        SaveSystem.LoadShopData();
        SaveSystem.LoadSettingData();
        SaveSystem.LoadVillageData();
        // This value is above the int range, so it checks that trunks keeps all 64 bits.
        playerData.trunks = 12345678901234UL;
        playerData.axeLevel = 7;
        playerData.highScore = 4321;
        playerData.linearDrag = 0.018f;
        playerData.skinId = 3;
        playerData.cristal = 42;
        playerData.pets[2] = 1;
        playerData.costumes[5] = true;
        playerData.myCostume = 5;
        playerData.bgmVolume = 0.25f;
        playerData.onlineId = "woodcutter";
        playerData.villageLevels[7] = 3;
        playerData.villageRevenues[7] = 900;
        SaveSystem.SaveTheGame();
        SaveSystem.SaveShopData();
        SaveSystem.SaveSettingData();
        SaveSystem.SaveVillageData();

        // These fields are cleared before loading, so their asserts prove the values came from the
        // files.
        playerData.trunks = 0;
        playerData.axeLevel = 0;
        playerData.cristal = 0;
        playerData.onlineId = "";
        SaveSystem.LoadTheGame();
        SaveSystem.LoadShopData();
        SaveSystem.LoadSettingData();
        SaveSystem.LoadVillageData();

        Assert.Equal(12345678901234UL, (ulong)playerData.trunks);
        Assert.Equal(7, (int)playerData.axeLevel);
        Assert.Equal(4321, (int)playerData.highScore);
        Assert.Equal(0.018f, (float)playerData.linearDrag);
        Assert.Equal(3, (int)playerData.skinId);
        Assert.Equal(42, (int)playerData.cristal);
        Assert.Equal(1, (int)playerData.pets[2]);
        Assert.True((bool)playerData.costumes[5]);
        // Costume 0 stays owned next to the bought costume 5.
        Assert.True((bool)playerData.costumes[0]);
        Assert.Equal(5, (int)playerData.myCostume);
        Assert.Equal(0.25f, playerData.bgmVolume);
        Assert.Equal("woodcutter", playerData.onlineId);
        Assert.Equal(3, (int)playerData.villageLevels[7]);
        Assert.Equal(900UL, playerData.villageRevenues[7]);
    }

    [Fact]
    public void NoSaveStartsANewPlayer()
    {
        SaveSystem.LoadTheGame();
        SaveSystem.LoadShopData();
        SaveSystem.LoadSettingData();

        // With no save the player starts with skin -1, 5 daily bosses, no crystals, costume 0
        // owned and an empty online id.
        Assert.Equal(-1, (int)playerData.skinId);
        Assert.Equal(5, (int)playerData.dailyBoss);
        Assert.Equal(0, (int)playerData.cristal);
        Assert.True((bool)playerData.costumes[0]);
        Assert.Equal(string.Empty, playerData.onlineId);
    }

    [Fact]
    public void TheBossCountRefillsOnlyOnALaterDay()
    {
        SaveSystem.LoadTheGame();
        playerData.dailyBoss = 1;
        playerData.dailyBossMax = 6;
        // An earlier savedDay makes the load refill dailyBoss to dailyBossMax, here 6, and set
        // savedDay to today; a second round on the same day keeps 2.
        playerData.savedDay = 20200101;
        SaveSystem.SaveTheGame();
        SaveSystem.LoadTheGame();
        Assert.Equal(6, (int)playerData.dailyBoss);
        Assert.Equal(Today, (int)playerData.savedDay);

        playerData.dailyBoss = 2;
        SaveSystem.SaveTheGame();
        SaveSystem.LoadTheGame();
        Assert.Equal(2, (int)playerData.dailyBoss);
    }

    [Fact]
    public void ASaveWithoutBossFieldsFallsBackToFive()
    {
        SaveSystem.LoadTheGame();
        // Zero count and max, saved today, load back as 5 for both.
        playerData.dailyBoss = 0;
        playerData.dailyBossMax = 0;
        playerData.savedDay = Today;
        SaveSystem.SaveTheGame();
        SaveSystem.LoadTheGame();
        Assert.Equal(5, (int)playerData.dailyBoss);
        Assert.Equal(5, (int)playerData.dailyBossMax);
    }
}
