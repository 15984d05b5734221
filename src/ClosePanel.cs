/*
 * Scales a target panel between closed (0) and full size (1) with a 0.5 s ease. The BaseEventData
 * overloads suit EventTrigger callbacks and ignore their argument.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ClosePanel : MonoBehaviour {

    public GameObject targetPanel;


    public void Open(BaseEventData ev)
    {
        targetPanel.transform.DOScale(new Vector3(1,1,1), .5f).SetEase(Ease.OutQuart);
    }

    public void BasicOpen()
    {
        // Opens only from a closed or nearly closed state, so a panel already past 0.1 is not
        // tweened again.
        if (targetPanel.transform.localScale.x <= .1f)
            targetPanel.transform.DOScale(new Vector3(1, 1, 1), .5f).SetEase(Ease.OutQuart);
    }

    public void Close(BaseEventData ev)
    {
        targetPanel.transform.DOScale(new Vector3(0, 0, 0), .5f).SetEase(Ease.OutQuart);
    }

    public void BasicClose()
    {
        targetPanel.transform.DOScale(new Vector3(0, 0, 0), .5f).SetEase(Ease.OutQuart);
    }
}
