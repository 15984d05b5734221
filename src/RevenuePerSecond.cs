/*
 * Keeps one persistent instance that adds the stored per-minute revenue to playerData.trunks every
 * real-time minute. UpdateRevenue sums each village's revenue. In the village scene it adds 50%
 * and, while the buff altar is active, a further buff-slot-6 percent. It reruns on every scene
 * load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RevenuePerSecond : MonoBehaviour {

    public static RevenuePerSecond instance;//객체 생성=>다른 객체에 의한 호출과정을 하지 않는다
    public static ulong revenue;//매 분간 수익

    void Start()
    {
        VillageBuffSystem.UpdateBuffValues();
        VillageBuffSystem.UpdateBossCount();
        if (instance == null)
        {
            instance = this;
           
            DontDestroyOnLoad(gameObject);
            StartCoroutine(SystemCoroutine());
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void OnLevelWasLoaded(int level)
    {
        UpdateRevenue();
    }

    //함수
    public static void UpdateRevenue()
    {
        revenue = 0;
        for (int i=0;i<playerData.villageCounts;i++)
        {
            revenue += playerData.villageRevenues[i];
        }
        if(SceneManager.GetActiveScene().name == "villageScene")
        {
            //마을을 50% 추가
            revenue += (ulong)((float)revenue*0.5f);
            if (VillageBuffSystem.GetBuffAltarStatus())
            {
                // Integer math on the boosted total: 100 becomes 150, and with buff 20 it becomes
                // 150 + 3000/100 = 180.
                revenue += (revenue * (ulong)VillageBuffSystem.buffValues[6]) / 100;
            }
        }
       
    }
    //코루틴
    IEnumerator SystemCoroutine()
    {
        while (true)
        {
            // Real-time seconds, so the payout interval ignores Time.timeScale.
            yield return new WaitForSecondsRealtime(60f);
            playerData.trunks += revenue;
        }
    }
}
