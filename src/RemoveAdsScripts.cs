/*
 * Spends 5,000,000 trunks once to set removeAds and save. Every frame, the button is labelled
 * Owned after purchase and greyed when already bought or unaffordable.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RemoveAdsScripts : MonoBehaviour
{
    public void RemoveAds(BaseEventData ev)
    {
        // Example: a balance of 5,200,000 trunks leaves 200,000 after purchase.
        if (playerData.trunks >= 5000000 && playerData.removeAds == false)              //coin
        {
            playerData.trunks -= 5000000;              //--trunk
            playerData.removeAds = true;              //ads removed
            SaveSystem.SaveTheGame();
        }
    }
    void Update()
    {
        if (playerData.removeAds == true)    //ads removed
        {
            transform.GetChild(1).GetComponent<Text>().text = "Owned";
        }
        if (playerData.trunks < 5000000 || playerData.removeAds == true)  //if user not enough tunk
        {
            GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        }
    }
}
