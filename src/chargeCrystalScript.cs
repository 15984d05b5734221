/*
 * Trades one crystal for one extra daily boss and saves. The panel closes through ClosePanel
 * whether or not a crystal was spent.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using CodeStage.AntiCheat.ObscuredTypes;

public class chargeCrystalScript : MonoBehaviour {
    public void ChargeBossCount(BaseEventData ev)
    {
        if ((int)playerData.cristal >= 1)
        {
            playerData.cristal--;
            playerData.dailyBoss++;
            SaveSystem.SaveShopData();
            SaveSystem.SaveTheGame();
        }

        GetComponent<ClosePanel>().Close(null);
    }
}
