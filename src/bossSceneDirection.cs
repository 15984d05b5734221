/*
 * Plays the boss intro banner: half a second in, the information panel opens in x over 0.5 s. The
 * boss title and name then appear and are typed out in 0.5 s each, and after 2 s the panel closes
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class bossSceneDirection : MonoBehaviour
{
    public GameObject informationPanel;
    public GameObject bossText;
    public GameObject bossNameText;
    void Start()
    {
        StartCoroutine(StartingDirection());
    }

    IEnumerator StartingDirection()
    {
        yield return new WaitForSeconds(0.5f);
        informationPanel.transform.DOScaleX(1, 0.5f).SetEase(Ease.InOutSine);
        // The 0.51 s wait lets the opening tween finish before the texts appear.
        yield return new WaitForSecondsRealtime(0.51f);
        bossText.transform.localScale = new Vector2(1, 1);
        bossNameText.transform.localScale = new Vector2(1, 1);
        TypingAnimationManager.StartTypingAnimation(bossText.GetComponent<Text>().text, 0.5f, TYPING_MODE.FIXEDTIME, true, bossText);
        TypingAnimationManager.StartTypingAnimation(bossNameText.GetComponent<Text>().text, 0.5f, TYPING_MODE.FIXEDTIME, true, bossNameText);
        yield return new WaitForSeconds(2f);
        informationPanel.transform.DOScaleX(0, 0.5f).SetEase(Ease.InOutSine);
    }
}
