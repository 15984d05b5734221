/*
 * Buttons for the share panel: Confirm starts the Facebook share, closes the panel and saves,
 * while Denied only closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class faceBookShareButtonScript : MonoBehaviour {

    public GameObject panel;

    public void Confirm(BaseEventData ev)
    {
        facebookSystem.CallFacebookShare();

        //패널 내림
        panel.transform.DOScale(new Vector3(0,0,0), .5f).SetEase(Ease.OutQuart);

        SaveSystem.SaveTheGame();
    }

    public void Denied(BaseEventData ev)
    {
        panel.transform.DOScale(new Vector3(0, 0, 0), .5f).SetEase(Ease.OutQuart);
    }
}
