/*
 * Credits cristal for completed purchases by mapping each of four product ids to a fixed amount
 * and saving shop data; unknown ids add nothing. ValidatePurchase first sends the receipt to a
 * server and waits for its JSON reply. It credits the same amounts only when result reads true;
 * otherwise it sends the player's online id and the product id to a second server.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class IAPResult : MonoBehaviour
{
    public void PurchaseComplete(Product product)
    {
        // Example: the product id 140cristal raises a balance of 10 to 150.
        switch (product.definition.id)
        {
            case "10cristal":
                playerData.cristal += 10;
                SaveSystem.SaveShopData();

                break;
            case "60cristal":
                playerData.cristal += 60;
                SaveSystem.SaveShopData();
                break;
            case "140cristal":
                playerData.cristal += 140;
                SaveSystem.SaveShopData();
                break;
            case "450cristal":
                playerData.cristal += 450;
                SaveSystem.SaveShopData();
                break;
        }
    }

    private IEnumerator ValidatePurchase(Product product)
    {
        var wwwuri = new WWW("http://validation.example:3001/googleiap/receipt/validation?RawReceipt=" + product.receipt);
        yield return wwwuri;
        var json = new JSONObject(wwwuri.text);
        // This compares the string form of the JSON value, so any result other than true falls to
        // the else branch.
        if (json["result"].ToString() == "true")
        {
            switch (product.definition.id)
            {
                case "10cristal":
                    playerData.cristal += 10;
                    SaveSystem.SaveShopData();

                    break;
                case "60cristal":
                    playerData.cristal += 60;
                    SaveSystem.SaveShopData();
                    break;
                case "140cristal":
                    playerData.cristal += 140;
                    SaveSystem.SaveShopData();
                    break;
                case "450cristal":
                    playerData.cristal += 450;
                    SaveSystem.SaveShopData();
                    break;
            }
        }
        else
        {
            var wwwCheat = new WWW("http://203.0.113.10:3000/cheatUser=" + playerData.onlineId + "&crystal=" + product.definition.id);
            yield return wwwCheat;
        }
    }
}
