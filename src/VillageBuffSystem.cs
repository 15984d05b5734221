using UnityEngine;


public class VillageBuffSystem : MonoBehaviour {

    public static float[] buffValues;


    // 제단 레벨 불러오기
    public static bool GetBuffAltarStatus()
    {
        // Index 7 is the altar; every buff below is derived from its level alone.
        if (playerData.villageLevels[7] > 0)
        {
            return true;// 제단 레벨이 1 이상인 경우는 true
        }
        return false;// 제단 레벨 0인 경우 false 반환
    }

    public static void UpdateBuffValues()
    {
        buffValues = new float[playerData.villageCounts];
        // 오크 통나무 판매 업적 증가 
        // log 1.5(x+1) 버림
        buffValues[3] = Mathf.Floor(Mathf.Log(playerData.villageLevels[7] + 1, 1.5f));// 로그

        // 하수구 레벨
        // 100 * 0.97 ^ 레벨 버림
        buffValues[4] = Mathf.Floor(100 * Mathf.Pow(0.97f, playerData.villageLevels[7]));// 지수감소

        // 화성 전초 기지 레벨
        // 10 * log 1.3 (x+1) 버림
        buffValues[5] = Mathf.Floor(10 * Mathf.Log(playerData.villageLevels[7] + 1, 1.3f));

        // 용사의 탑 레벨
        // 10 * x ^ 1.2 버림
        buffValues[6] = Mathf.Floor(10 * Mathf.Pow(playerData.villageLevels[7], 1.2f)); // 포물선

        // 계곡 관측소 레벨
        // 10 * x ^ 1.2 버림
        buffValues[8] = Mathf.Floor(10 * Mathf.Pow(playerData.villageLevels[7], 1.2f));// 포물선

    }

    public static void UpdateBossCount()
    {
        int oldMax = playerData.dailyBossMax;
        playerData.dailyBossMax = 5 + (int)Mathf.Floor(Mathf.Log(playerData.villageLevels[7] + 1, 1.5f));
        // Only the rise in the max is added to the remaining count, so bosses already fought today
        // stay used.
        playerData.dailyBoss += (playerData.dailyBossMax - oldMax);
        SaveSystem.SaveTheGame();
    }
    
}
