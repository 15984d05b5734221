/*
 * Trades crystals for trunks, shown as coins. OnInputFieldChange must run first, because it sets
 * the crystal count and the trunk price. buyCoin spends them only when enough crystals are held,
 * and it always closes the panel.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class buyCoinScript : MonoBehaviour
{
    public InputField input;
    public Text showText;
    int counts;
    ulong cost;

    public void buyCoin(BaseEventData ev)
    {
        if (counts > 0 && (int)playerData.cristal >= counts)
        {
            playerData.cristal -= counts;
            playerData.trunks += cost;
            SaveSystem.SaveShopData();
            SaveSystem.SaveTheGame();
        }

        GetComponent<ClosePanel>().BasicClose();
    }

    public void OnInputFieldChange()
    {
        // Unparsable text leaves counts at 0.
        int.TryParse(input.text, out counts);
        if (counts < 0)
        {
            counts = 0;
        }
        cost = (ulong)counts;
        cost *= (ulong)((int)playerData.highScore * 5);
        if (VillageBuffSystem.GetBuffAltarStatus())
        {
            // Example: 2 crystals at highScore 10 give 100; a buff of 20 adds 100*20/100 = 20,
            // making 120.
            cost = cost + cost * (ulong)VillageBuffSystem.buffValues[5] / 100;
        }
        showText.text = cost.ToString() + " coin";
    }
}
