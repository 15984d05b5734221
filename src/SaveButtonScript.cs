/*
 * Saves the game through SaveSystem, then tweens the save panel up to full scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class SaveButtonScript : MonoBehaviour
{
    public GameObject savePanel;
    public void SaveData(BaseEventData ev)
    {
        SaveSystem.SaveTheGame();
        savePanel.transform.DOScale(new Vector2(1, 1), 0.5f).SetEase(Ease.OutQuart);
    }
}
