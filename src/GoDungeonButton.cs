/*
 * Loads the boss-select scene while daily boss entries remain; otherwise it pops up a charge panel
 * if at least one crystal is owned, or a cannot-enter panel if none is.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class GoDungeonButton : MonoBehaviour {
    public GameObject cannotBossPanel;
    public GameObject chargePanel;

    public void GoBossScene (BaseEventData ev) {
        if (playerData.dailyBoss > 0) {
            SceneManager.LoadScene ("bossSelect");
        } else {
            if (playerData.cristal >= 1) {
                chargePanel.transform.DOScale (new Vector3 (1, 1, 1), 0.5f).SetEase (Ease.OutQuart);
            } else {
                cannotBossPanel.transform.DOScale (new Vector3 (1, 1, 1), 0.5f).SetEase (Ease.OutQuart);
            }
        }
	}
}
