/*
 * Copies the static fields of playerData into small snapshot classes and writes each one through
 * SaveGame under its own key ("sys", "villageData", "shopData", "settingData"), then reads them
 * back the same way. Each Load method either restores from an existing key or puts defaults into
 * playerData when the key is absent. The snapshots hold plain ints and floats, or Obscured arrays
 * for the shop, converted from and back to the Obscured types of playerData. The Load methods size
 * their arrays from the count fields of playerData, so those counts cap how many entries a save
 * may hold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BayatGames.SaveGameFree;
using CodeStage.AntiCheat.ObscuredTypes;



// 해당 스크립트를 통해 데이터 저장 및 처리를 수행
public class SaveSystem : MonoBehaviour
{
    // 게임을 통한 점수등을 저장
    public static void SaveTheGame()
    {
        // Only the ulong trunk total goes in: the constructor stores it in bigTrunks and leaves
        // the int trunks field at 0, which decides the branch taken on load.
        SaveDataClass save = new SaveDataClass(playerData.trunks, playerData.axeLevel, playerData.frictionLevel, playerData.linearDrag, playerData.highScore, playerData.currentTime, playerData.shared, playerData.removeAds, playerData.dailyBoss, playerData.savedDay, playerData.dailyBossMax,playerData.skinId);
        SaveGame.Save<SaveDataClass>("sys", save);

    }
    // 붙잡은 게임의 점수등을 가져옴
    public static void LoadTheGame()
    {
        if (SaveGame.Exists("sys"))
        {

            SaveDataClass load = SaveGame.Load<SaveDataClass>("sys");

            // A snapshot written by SaveTheGame has trunks at 0 and restores from bigTrunks; a
            // positive int trunks, which that constructor never sets, takes priority.
            if (load.trunks > 0)
            {
                playerData.trunks = (ulong)load.trunks;
            }
            else
            {
                playerData.trunks = load.bigTrunks;
            }
            playerData.axeLevel = load.axeLevel;
            playerData.frictionLevel = load.frictionLevel;
            playerData.linearDrag = load.linearDrag;
            playerData.highScore = load.highScore;
            playerData.currentTime = load.currentTime;
            playerData.shared = load.shared;
            playerData.removeAds = load.removeAds;
            playerData.dailyBoss = load.dailyBoss;
            playerData.savedDay = load.savedDay;
            playerData.dailyBossMax = load.dailyBossMax;
            playerData.skinId = load.skinId;
            // A stored maximum of 0 counts as unset, and both the daily boss count and its maximum
            // become 5.
            if (playerData.dailyBossMax == 0)
            {
                playerData.dailyBossMax = 5;
                playerData.dailyBoss = 5;
            }

            // The date is packed as a yyyyMMdd integer so that plain integer comparison follows
            // calendar order; on the first load of a later day the remaining boss count refills to
            // the maximum and that day is stored.
            ObscuredInt today = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
            if (today > playerData.savedDay)
            {
                playerData.dailyBoss = playerData.dailyBossMax;
                playerData.savedDay = today;
            }

            // 이 때  날짜를 검증하여 날짜가 바뀐 경우라면 다시 초기화 해준다.

        }
        else
        {
            // With no save, the boss counters and skin fall back to the same values that
            // SaveDataClass uses as field defaults.
            playerData.skinId = -1;
            playerData.dailyBoss = 5;
            playerData.savedDay = 20180707;
            playerData.dailyBossMax = 5;
            playerData.skinId = -1;
            // 저장된 파일이 없으므로 건너 뜁니다.
        }
    }

    public static void SaveVillageData()
    {

        VillageDataClass village = new VillageDataClass(playerData.villageLevels, playerData.villageRevenues);
        SaveGame.Save<VillageDataClass>("villageData", village);


    }
    public static void LoadVillageData()
    {
        // Both arrays are sized from villageCounts before reading, and the loop walks the saved
        // array length, so a save may hold at most villageCounts entries; slots it lacks stay 0.
        playerData.villageLevels = new ObscuredInt[playerData.villageCounts];
        playerData.villageRevenues = new ulong[playerData.villageCounts];

        if (SaveGame.Exists("villageData"))
        {
            VillageDataClass load = SaveGame.Load<VillageDataClass>("villageData");
           
            for (int i = 0; i < load.buildingLevel.Length; i++)
            {
                playerData.villageLevels[i] = load.buildingLevel[i];
                playerData.villageRevenues[i] = load.buildingRevenues[i];
                // UpdateRevenue runs once per copied building, after that building's level and
                // revenue are in place.
                RevenuePerSecond.UpdateRevenue();

            }

            
        }
        else
        {
            playerData.villageLevels = new ObscuredInt[playerData.villageCounts];
            playerData.villageRevenues = new ulong[playerData.villageCounts];
        }
    }



    public static void SaveShopData()
    {
        SaveShopDataClass shop = new SaveShopDataClass(playerData.cristal, playerData.pets, playerData.costumes, playerData.myCostume, playerData.rewardDate);
        SaveGame.Save<SaveShopDataClass>("shopData", shop);
    }
    public static void LoadShopData()
    {
        // 파일이 있는 경우에만
        if (SaveGame.Exists("shopData"))
        {
            SaveShopDataClass load = SaveGame.Load<SaveShopDataClass>("shopData");
            playerData.cristal = load.cristal;
            playerData.myCostume = load.myCostume;
            // Fresh arrays sized by petCounts and costumeCounts replace the current ones, so
            // entries the save does not cover start at 0 or false.
            playerData.pets = new ObscuredInt[playerData.petCounts];
            playerData.costumes = new ObscuredBool[playerData.costumeCounts];
            playerData.rewardDate = load.rewardDate;
            // 배열 변수 가져오기
            // 가져올 변수가 비었다면 해당 변수는 건너 뛴다.
            if (load.pets != null)
            {
                for (int i = 0; i < load.pets.Length; i++)
                {
                    playerData.pets[i] = load.pets[i];

                }
            }
            else
            {
                if (load.ObscuredPets != null)
                {
                    load.ObscuredPets.CopyTo(playerData.pets, 0);
                }
            }

            if (load.costumes != null)
            {

                for (int i = 0; i < load.costumes.Length; i++)
                {
                    playerData.costumes[i] = load.costumes[i];
                }
            }
            else
            {
                if (load.ObscuredCostumes != null)
                {
                    load.ObscuredCostumes.CopyTo(playerData.costumes, 0);
                }
            }
            // 코스튬 중 0번은 항상 무조건 true -> 기본 스킨이므로
            playerData.costumes[0] = true;

            


        }
        else
        {
            playerData.cristal = 0;
            playerData.pets = new ObscuredInt[playerData.petCounts];
            playerData.costumes = new ObscuredBool[playerData.costumeCounts];
            playerData.costumes[0] = true;
        }

    }

    public static void SaveSettingData()
    {
        SettingDataClass setting = new SettingDataClass(playerData.bgmVolume, playerData.fxVolume, playerData.onlineId, playerData.onlinePw);
        SaveGame.Save<SettingDataClass>("settingData", setting);

    }
    public static void LoadSettingData()
    {
        if (SaveGame.Exists("settingData"))
        {
            SettingDataClass load = SaveGame.Load<SettingDataClass>("settingData");
            playerData.bgmVolume = load.bgmVolume;
            playerData.fxVolume = load.fxVolume;
            playerData.onlineId = load.onlineId;
            playerData.onlinePw = load.onlinePassword;
        }
        else
        {
            // Without a save, both volumes start at full (1) and the online credentials are empty.
            playerData.bgmVolume = 1f;
            playerData.fxVolume = 1f;
            playerData.onlineId = string.Empty;
            playerData.onlinePw = string.Empty;
        }
    }



}

/// <summary>
/// Values from playerData's Obscured types are stored as plain int, float and bool, except
/// bigTrunks, which stays an ObscuredULong.
/// </summary>
[System.Serializable]
class SaveDataClass
{
    // save할 데이터
    // 나무
    public int trunks;
    public ObscuredULong bigTrunks;

    // 도끼 레벨
    public int axeLevel;
    public int frictionLevel;

    // 최고 점수
    public int highScore;
    public int currentTime;

    // 도끼 마찰력
    public float linearDrag;

    public bool shared;
    public bool removeAds;


    // 보스 관련
    // 보스 쿨타임
    public int dailyBoss = 5;
    public int savedDay = 20180707;
    public int dailyBossMax = 5;
    public int skinId = -1;

    public SaveDataClass(ObscuredULong _trunks, ObscuredInt _axeLevel, ObscuredInt _frictionLevel, ObscuredFloat _linearDrag, ObscuredInt _highScore, ObscuredInt _currentTime, 
        bool _shared, bool _removeAds, ObscuredInt _dailyBoss, ObscuredInt _savedDay, ObscuredInt _dailyBossMax , ObscuredInt _skinId)
    {
        bigTrunks = _trunks; // 통나무
        axeLevel = _axeLevel; // 도끼 레벨
        frictionLevel = _frictionLevel;

        highScore = _highScore;
        linearDrag = _linearDrag;
        currentTime = _currentTime;
        shared = _shared;
        removeAds = _removeAds;

        dailyBoss = _dailyBoss;
        savedDay = _savedDay;
        dailyBossMax = _dailyBossMax;

        skinId = _skinId;
    }
}
class SaveShopDataClass
{
    public int cristal; // 유료 재화
    public int[] pets; // 펫 변수
    public bool[] costumes; // 코스튬 변수
    public int myCostume;

    public ObscuredInt[] ObscuredPets;
    public ObscuredBool[] ObscuredCostumes;
    public int rewardDate;

    public SaveShopDataClass(ObscuredInt _cristal, ObscuredInt[] _pets, ObscuredBool[] _costumes, ObscuredInt _myCostume, int _rewardDate)
    {

        // The Obscured arrays are sized from the current counts and filled index by index, so the
        // passed arrays must not be longer than petCounts and costumeCounts.
        ObscuredPets = new ObscuredInt[playerData.petCounts];
        ObscuredCostumes = new ObscuredBool[playerData.costumeCounts];

        cristal = _cristal;
        for (int i = 0; i < _pets.Length; i++)
        {
            ObscuredPets[i] = _pets[i];
        }

        for (int i = 0; i < _costumes.Length; i++)
        {
            ObscuredCostumes[i] = _costumes[i];
        }

        myCostume = _myCostume;
        rewardDate = _rewardDate;

    }
}
class SettingDataClass {
    public float bgmVolume;
    public float fxVolume;
    public string onlineId;
    public string onlinePassword;


    public SettingDataClass(float _bgm, float _fx, string _id, string _pw)
    {
        bgmVolume = _bgm;
        fxVolume = _fx;
        onlineId = _id;
        onlinePassword = _pw;
    }

}

class VillageDataClass
{
    public int[] buildingLevel;
    public ulong[] buildingRevenues;

    /// <summary>
    /// Levels become plain ints in an array sized by villageCounts; revenues are read at the same
    /// indices, so buildingRevenus must be at least as long as buildingArray.
    /// </summary>
    public VillageDataClass(ObscuredInt[] buildingArray, ulong[] buildingRevenus)
    {
        buildingLevel = new int[playerData.villageCounts];
        buildingRevenues = new ulong[playerData.villageCounts];

        for (int i = 0; i < buildingArray.Length; i++)
        {
            buildingLevel[i] = buildingArray[i];
            buildingRevenues[i] = buildingRevenus[i];
        }
    }

}
