/*
 * Drives the axe upgrade button: it shows the next price and level, greys itself when the upgrade
 * is unaffordable or maxed, and performs the purchase. Prices and names come from a balance sheet
 * read once into a static list shared by all instances, with one row per axe level. The highest
 * level index is axeCount - 1, copied from playerScript.axeCount at Start, so that value must
 * already be set. A purchase spends trunks, raises the level, has the player refresh its axe and
 * opens a panel with the new axe's sprite and name.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class axeUpgradeButton : MonoBehaviour
{
    public Text costText;
    public Text levelText;
    public static List<Dictionary<string, object>> balanceSheet;

    int axeCount;
    public GameObject axeUpgradeBackPanel;
    float powerOrigin = 2f;
    public void Start()
    {
        // Only the first instance reads the CSV; later ones reuse the static list.
        if (balanceSheet == null)
            balanceSheet = CSVReader.Read("balanceSheet");
        axeCount = playerScript.axeCount;

        // Example: with axeCount 5 and axeLevel 3, 4 > 3, so row 3's price shows as LV4; at
        // axeLevel 4 the text is MAX.
        if (axeCount-1 > (int)playerData.axeLevel)
        {
            costText.text = System.Convert.ToUInt64(balanceSheet[(int)playerData.axeLevel]["Price"]).ToString();
            levelText.text = "LV" + ((int)playerData.axeLevel + 1).ToString();
        }
        else
        {
            costText.text = "MAX";
            levelText.text = "LV" + ((int)playerData.axeLevel + 1).ToString();
        }
    }
    public void Update()
    {
        // Runs every frame, and the price row is read even at max level, so the sheet needs a row
        // for the last level too.
        if (playerData.trunks >= System.Convert.ToUInt64(balanceSheet[(int)playerData.axeLevel]["Price"]) && axeCount - 1 > (int)playerData.axeLevel)
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f);
        }
        else
        {
            GetComponent<Image>().color = new Color(.6f, .6f, .6f);
        }
    }

    public void UpgradeAxe(BaseEventData ev)
    {
        if ((int)playerData.axeLevel < axeCount - 1)
        {
            if (playerData.trunks >= System.Convert.ToUInt64(balanceSheet[(int)playerData.axeLevel]["Price"]))
            {
                // The price comes from the row of the level being left, before the increment.
                playerData.trunks -= System.Convert.ToUInt64(balanceSheet[(int)playerData.axeLevel]["Price"]);
                playerData.axeLevel =playerData.axeLevel + 1;
                // The new row gives the next price, or MAX once the last level is reached.
                costText.text = axeCount - 1 > (int)playerData.axeLevel ? System.Convert.ToUInt64(balanceSheet[(int)playerData.axeLevel]["Price"]).ToString() : "MAX";
                GameObject.FindGameObjectWithTag("player").GetComponent<playerScript>().UpdateAxe();
                levelText.text = "LV" + ((int)playerData.axeLevel + 1).ToString();
                axeUpgradeBackPanel.SetActive(true);


                // The sprite comes from axePrefabs at the new level index; the player object is
                // found here by name but above by tag.
                axeUpgradeBackPanel.transform.GetChild(0).GetComponent<Image>().sprite = GameObject.Find("player").GetComponent<playerScript>().axePrefabs[(int)playerData.axeLevel].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                // The second child shows the sheet's Korean name on Korean systems, otherwise the
                // English one.
                if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    axeUpgradeBackPanel.transform.GetChild(1).GetComponent<Text>().text = balanceSheet[(int)playerData.axeLevel]["korName"].ToString();
                }
                else
                {
                    axeUpgradeBackPanel.transform.GetChild(1).GetComponent<Text>().text = balanceSheet[(int)playerData.axeLevel]["engName"].ToString();
                }
           }

            }
        else
        {
            costText.text = "MAX";
            levelText.text = "LV" + ((int)playerData.axeLevel + 1).ToString();
        }
        
    }

}
