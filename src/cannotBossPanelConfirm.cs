/*
 * Closes this panel by shrinking its width and height to zero over 0.5 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class cannotBossPanelConfirm : MonoBehaviour {
    
    public void CloseTab(BaseEventData ev)
    {
        transform.DOScale(new Vector3(0,0,1), .5f).SetEase(Ease.OutQuart);
    }
}
