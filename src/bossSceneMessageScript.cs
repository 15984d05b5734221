/*
 * Result-screen handlers that take BaseEventData so they can be wired to event triggers; a win
 * adds the boss's bonusDuration to BonusTimerSystem.seconds, and both handlers load mainScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class bossSceneMessageScript : MonoBehaviour
{
    public void ResultWin(BaseEventData ev)
    {
        int bonusSeconds = GameObject.FindGameObjectWithTag("boss").GetComponent<BossHp>().bonusDuration;
        BonusTimerSystem.seconds += bonusSeconds;
        SceneManager.LoadScene("mainScene");
    }

    public void ResultLose(BaseEventData ev)
    {
        SceneManager.LoadScene("mainScene");
    }
}
