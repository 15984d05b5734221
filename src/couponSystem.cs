/*
 * Sends a coupon code from an input field to a server check and applies the reward it returns. Any
 * reply other than "false" counts as valid. Its first character picks the reward kind: "m" for
 * coins added to trunks, "c" for crystals. The rest of the reply is the amount, shown in a panel.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System;

public class couponSystem : MonoBehaviour {
    public GameObject cristalCodeForm;
    public GameObject inputField;
    public GameObject invalidCouponForm;
    public GameObject validCouponForm;
    public Text couponFormGetCristal;
    public string serverAddress = "http://203.0.113.10:3000/checkCouponNumber?couponString=";
    
    public void OpenCodeInput(BaseEventData ev) {
        cristalCodeForm.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutQuart);
    }

    public void AdmitCouponInput(BaseEventData ev) {
        IsCouponValid(inputField.GetComponent<InputField>().text);
        // The form starts closing at once; the result panel opens only when the request finishes.
        cristalCodeForm.transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetEase(Ease.OutQuart);
    }

    public void IsCouponValid(string coupon) {
        StartCoroutine(IsCouponValidCouroutine(serverAddress + coupon));
    }

    IEnumerator IsCouponValidCouroutine(string _address) {
        WWW wwwUri = new WWW(_address);
        yield return wwwUri;
        if(wwwUri.text != "false") {
            validCouponForm.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutQuart);
            string kind = wwwUri.text.Substring(0, 1);
            string get = wwwUri.text.Substring(1);
            if (kind == "m") {
                couponFormGetCristal.text = get + " coin";
                // E.g. a reply of m500 shows "500 coin" and adds 500 trunks.
                ulong getTrunks = System.Convert.ToUInt64(get);
                playerData.trunks += getTrunks;
                SaveSystem.SaveTheGame();
            }else if(kind == "c") {
                couponFormGetCristal.text = get + " cristal";
                int getCristal = System.Convert.ToInt32(get);
                playerData.cristal += getCristal;
            }
            // Shop data is saved for either kind; only the coin reward also saves the main game
            // data.
            SaveSystem.SaveShopData();
        }else {
            invalidCouponForm.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutQuart);
        }
    }
}
