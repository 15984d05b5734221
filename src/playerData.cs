/*
 * Holds the player's progress, village, shop and settings state as static fields that scripts in
 * every scene read and write directly, most of them in anti-cheat Obscured types, and loads the
 * translation table. SaveSystem copies these fields to and from disk, and the count fields fix the
 * lengths of the arrays it allocates.
 */
using System.Collections.Generic;
using UnityEngine;
using BayatGames.SaveGameFree;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System;

// 모든 플레이어의 데이터가 집합된 Scene에 저장되는 스크립트
public class playerData : MonoBehaviour {

    public static ObscuredULong trunks = 0; // 현재까지 베어낸 나무의 수
    public static ObscuredInt axeLevel = 0; // 도끼 레벨
    /// <summary>
    /// TreeCreator adds 1 here for each tree position the axe passes by more than 6 units.
    /// </summary>
    public static ObscuredInt getTrunks = 0; // 얻은 통나무

    public static ObscuredInt frictionLevel = 0; // 마찰력 레벨
    public static ObscuredFloat linearDrag = 0.02f; // 도끼 마찰력

    public static ObscuredInt highScore = 0;
    public static ObscuredInt currentTime = 0;
    public static ObscuredBool shared = false;
    public static ObscuredBool removeAds = false;

    // 보스 관련
    public static ObscuredInt dailyBoss = 5;
    public static ObscuredInt savedDay = 20180708;
    public static ObscuredInt dailyBossMax = 5;

    // 빌리지 관련
    public static ObscuredInt[] pets;
    public static ObscuredInt petCounts = 11;

    public static ObscuredBool[] costumes;
    public static ObscuredInt costumeCounts = 9;
    public static ObscuredInt myCostume;

    public static ObscuredInt[] villageLevels;
    public static int villageCounts = 10;

    public static ulong[] villageRevenues;
    


    public static float bgmVolume = 1f;
    public static float fxVolume = 1f;

    public static ObscuredInt cristal = 0;// 다이아

    public static ObscuredInt skinId = -1;
    public static bool loadOnce = true;

    // 공지사항
    public static bool isNoticeClosed = false;

    public static string onlineId;
    public static string onlinePw;

    public static int rewardDate = 20180708;



    public static List<Dictionary<string, object>> translationSheet = null;







    /// <summary>
    /// Each scene's instance forces 1920x1080 fullscreen at 60 fps, but the null check reads the
    /// translation CSV only on the first Awake.
    /// </summary>
    public void Awake()
    {
        Screen.SetResolution(1920, 1080, true);

        Application.targetFrameRate = 60;

        if (translationSheet == null)
        {
            translationSheet = CSVReader.Read("translation");
        }

    }


    /// <summary>
    /// stringCode is the row index in the CSV table; the column is kor on a Korean system and eng
    /// otherwise, and each $ in the text becomes a line break. Awake must have loaded
    /// translationSheet before this is called.
    /// </summary>
    public static String GetTranslation(int stringCode)
    {

        // 만약 시스템의 언어가 한국어라면
        String str;
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            str = translationSheet[stringCode]["kor"].ToString();
        }
        // 그 외의 나라라면?
        else
        {
            str = translationSheet[stringCode]["eng"].ToString();
        }

        str = str.Replace("$", "\n");
        return str;
    }
}
