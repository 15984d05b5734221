/*
 * Toggles an exit panel with the Escape key by scaling this object between 0 and 1, using the
 * current x scale to tell open from closed. Opening it saves the game; while it is open, a left
 * click closes it and quits after the half-second tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ExitSystem : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(transform.localScale.x < 0.5f) {
				SaveSystem.SaveTheGame();
				transform.DOScale (new Vector3 (1, 1), 0.5f).SetEase(Ease.InOutQuart);
			}else {
				transform.DOScale (new Vector3 (0, 0), 0.5f).SetEase(Ease.InOutQuart);	
			}
		}
        if (Input.GetMouseButtonDown(0)) {
            if (transform.localScale.x > 0.5f) {
                transform.DOScale(new Vector3(0, 0), 0.5f).SetEase(Ease.InOutQuart);
                OutGame();
            }
        }
    }

    public void OutGame () {
		StartCoroutine (OutCoroutine ());
	}

	IEnumerator OutCoroutine () {
		yield return new WaitForSeconds (0.5f);
		Application.Quit ();
	}
}
