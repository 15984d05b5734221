/*
 * Shows the notice panel at start unless the player closed it before; Close shrinks it and records
 * that in playerData.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class NoticeClose : MonoBehaviour {

    public void Start()
    {
        if (playerData.isNoticeClosed)
            transform.localScale = new Vector2(0, 0);
        else
            transform.localScale = new Vector2(1, 1);
    }

    public void Close(BaseEventData ev)
    {
        transform.DOScale(new Vector3(0, 0, 0), .5f).SetEase(Ease.OutQuart);
        playerData.isNoticeClosed = true;
    }
}
