/*
 * Saves and restores player progress on an HTTP server, keyed by playerData.onlineId. SaveCloud
 * packs the progress fields into a JSON object with every value as a string, Base64-encodes it and
 * sends it as a query parameter; a reply of "1" counts as success. LoadCloud fetches the same
 * text, decodes it and parses each field back into playerData. It then writes all four local save
 * sets, whether or not anything was loaded. Both return at once when no online id is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class CloudSaveScript : MonoBehaviour {
    public GameObject saveSuccessPanel;
    public GameObject loadSuccessPanel;
    JSONObject jsonData;
    public string _address = "http://203.0.113.10:3000/";

    public void SaveCloud() {
        if (playerData.onlineId == string.Empty || playerData.onlineId == null) return;
        jsonData = new JSONObject();
        jsonData.AddField("money", playerData.trunks.ToString());
        jsonData.AddField("crystal", playerData.cristal.ToString());
        jsonData.AddField("axe", playerData.axeLevel.ToString());
        jsonData.AddField("friction", playerData.frictionLevel.ToString());
        jsonData.AddField("frictionV", playerData.linearDrag.ToString());
        // Keys are numbered by index, e.g. pet0 and pet1; loading reads back only up to petCounts
        // and costumeCounts and skips missing keys.
        for (int i = 0; i < playerData.pets.Length; i++) jsonData.AddField("pet" + i.ToString(), playerData.pets[i].ToString());
        for (int i = 0; i < playerData.costumes.Length; i++) jsonData.AddField("costume" + i.ToString(), playerData.costumes[i].ToString());
        jsonData.AddField("ads", playerData.removeAds.ToString());
        jsonData.AddField("high", playerData.highScore.ToString());
        for (int i = 0; i < playerData.villageCounts; i++) {
            jsonData.AddField("vL" + i.ToString(), playerData.villageLevels[i].ToString());
            jsonData.AddField("vR" + i.ToString(), playerData.villageRevenues[i].ToString());
        }
        jsonData.AddField("rewardDate", playerData.rewardDate.ToString());
        StartCoroutine(SaveCoroutine(jsonData));
    }

    IEnumerator SaveCoroutine(JSONObject jsonData) {
        // Both the id and the payload are URL-escaped, since Base64 output can contain +, / and =
        // characters.
        WWW wwwUri = new WWW(_address + "uploadSave?id=" + WWW.EscapeURL(playerData.onlineId) + "&data=" + WWW.EscapeURL(Base64Encoding(jsonData.ToString())));
        yield return wwwUri;
        // Any other reply, including the empty text of a failed request, is only logged.
        if (wwwUri.text == "1") {
            Debug.Log("success!");
            saveSuccessPanel.transform.DOScale(new Vector3(1,1,1),0.5f).SetEase(Ease.OutQuart);
        }else {
            Debug.Log(wwwUri.text);
        }
    }

    public void LoadCloud() {
        if (playerData.onlineId == string.Empty || playerData.onlineId == null) return;
        StartCoroutine(LoadCoroutine());
    }

    IEnumerator LoadCoroutine() {
        WWW wwwUri = new WWW(_address + "getSave?id=" + WWW.EscapeURL(playerData.onlineId));
        yield return wwwUri;
        // A reply of "-1" or empty text leaves playerData unchanged, but the local saves below
        // still run.
        if (wwwUri.text == "-1" || wwwUri.text == string.Empty) {
            //id가 기존의 것과 다름. Or no answer: nothing to load.
        }else {
            jsonData = new JSONObject(Base64Decoding(wwwUri.text), -2, false, false);
            // These six fields are read without a HasField check and must be present; the numbered
            // fields and rewardDate are optional.
            playerData.trunks = ulong.Parse(GetJsonData("money"));
            playerData.cristal = int.Parse(GetJsonData("crystal"));
            playerData.axeLevel = int.Parse(GetJsonData("axe"));
            playerData.frictionLevel = int.Parse(GetJsonData("friction"));
            playerData.linearDrag = float.Parse(GetJsonData("frictionV"));
            for(int i = 0;i<playerData.petCounts;i++) if(jsonData.HasField("pet"+i.ToString())) playerData.pets[i] = int.Parse(GetJsonData("pet"+i.ToString()));
            for (int i = 0; i < playerData.costumeCounts; i++) if (jsonData.HasField("costume" + i.ToString())) playerData.costumes[i] = bool.Parse(GetJsonData("costume"+i.ToString()));
            playerData.removeAds = bool.Parse(GetJsonData("ads"));
            playerData.highScore = int.Parse(GetJsonData("high"));
            for(int i = 0;i<playerData.villageCounts;i++) {
                if (jsonData.HasField("vL" + i.ToString()))
                    playerData.villageLevels[i] = int.Parse(GetJsonData("vL" + i.ToString()));
                if (jsonData.HasField("vR" + i.ToString()))
                    playerData.villageRevenues[i] = ulong.Parse(GetJsonData("vR" + i.ToString()));
            }
            // A restored reward date clears the current reward flag and has the ads manager check
            // the date again.
            if(jsonData.HasField("rewardDate")) {
                playerData.rewardDate = int.Parse(GetJsonData("rewardDate"));
                selfAdsManager.instance.isReward = false;
                selfAdsManager.instance.GetDateValidation();
            }
            loadSuccessPanel.transform.DOScale(new Vector3(1,1,1),0.5f).SetEase(Ease.OutQuart);
        }
        SaveSystem.SaveTheGame();
        SaveSystem.SaveShopData();
        SaveSystem.SaveSettingData();
        SaveSystem.SaveVillageData();
    }

    public string GetJsonData(string _id) {
        // Values were stored as strings, so ToString returns them in quotes; Substring drops the
        // first and last character, e.g. "120" in quotes becomes 120.
        string value = jsonData[_id].ToString();
        return value.Substring(1, value.Length - 2);
    }

    // Encode
    public static string Base64Encoding(string EncodingText, System.Text.Encoding oEncoding = null) {
        if (oEncoding == null) {
            oEncoding = System.Text.Encoding.UTF8;
        }
        byte[] bytes = oEncoding.GetBytes(EncodingText);
        return System.Convert.ToBase64String(bytes);
    }

    // Decode
    public static string Base64Decoding(string DecodingText, System.Text.Encoding oEncoding = null) {
        if (oEncoding == null) {
            oEncoding = System.Text.Encoding.UTF8;
        }
        byte[] bytes = System.Convert.FromBase64String(DecodingText);
        return oEncoding.GetString(bytes);
    }
}
