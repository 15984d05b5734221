/*
 * Runs a countdown bonus timer whose remaining seconds live in a static field, so a running bonus
 * survives this component being recreated. Awake resumes it, SetSecondBonus restarts it, and a
 * realtime coroutine ticks it down once per second, updating the text and hiding the indicator at
 * zero. BonusEarnAnimation pops a label showing the trunks earned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BonusTimerSystem : MonoBehaviour {
    public static int seconds;
    public static BonusTimerSystem timerInstance;
    public GameObject bonusIndicator;
    public Text timerText;
    public GameObject bonusEarnText;
    Coroutine timer;

    public void Awake() {
        timerInstance = this;
        if (seconds > 0) {
            SetSecondBonus(seconds);
        }
    }

    public void Update() {
        if (Input.GetKeyDown(KeyCode.T)) {
            SetSecondBonus(100);
        }
    }

    public void SetSecondBonus(int _sec) {
        seconds = _sec;
        // Stopping the old coroutine first keeps two loops from decrementing seconds twice per
        // tick.
        if (timer != null) StopCoroutine(timer);
        timer = StartCoroutine(StartTimer());
        bonusIndicator.SetActive(true);
        return;
    }

    public bool GetBonusStatus() { 
        if (seconds > 0) {
            return true;
        }else {
            return false;
        }
    }

    public void BonusEarnAnimation () {
        StartCoroutine(BonusEarnAnimationCoroutine());
		if (playerData.pets [3] > 0) {
            PetDisplaySystem.instance.EnqueueBirdDisplay(3);
            // When pet slot 3 has a nonzero count, the shown bonus is four times getTrunks, cast
            // to int first.
            bonusEarnText.GetComponent<Text>().text = "Bonus " + ((int)playerData.getTrunks * 4).ToString();
		} else {
            bonusEarnText.GetComponent<Text>().text = "Bonus " + playerData.getTrunks.ToString();
        }
    }

    IEnumerator BonusEarnAnimationCoroutine() {
        bonusEarnText.transform.localScale = new Vector2(10,10);
        bonusEarnText.transform.DOScale(new Vector3(1,1,1),0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(1.0f);
        bonusEarnText.transform.DOScale(new Vector3(0,0,0),0.5f).SetEase(Ease.InOutBack);
    }

    IEnumerator StartTimer() {
        while (seconds > 0) {
            seconds--;
            // Shows minutes:seconds with the seconds zero-padded, e.g. 75 gives 1:15 and 65 gives
            // 1:05; the decrement runs first, so a 100-second bonus first shows 1:39.
            timerText.text = (seconds / 60).ToString() + ":" + ((seconds % 60) >= 10 ? string.Empty : "0") + ((seconds % 60).ToString());
            yield return new WaitForSecondsRealtime(1f);
        }
        bonusIndicator.SetActive(false);
    }
}
