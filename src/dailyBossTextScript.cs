/*
 * Writes the daily boss count over its maximum every frame, for example 2/3.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class dailyBossTextScript : MonoBehaviour {
    
	void Update ()
    {
        GetComponent<Text>().text = playerData.dailyBoss.ToString() + "/" + playerData.dailyBossMax.ToString();
    }
}
