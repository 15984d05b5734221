/*
 * Makes the boss-scene player bob: an endless coroutine alternately tilts it to -10 and 10 degrees
 * while nudging it 0.05 units up and then down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class bossScenePlayerMove : MonoBehaviour {
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(MoveCoroutine());
	}
	
	public void Dead ()
    {
        StopAllCoroutines();

        // This also kills tweens already in flight, which would otherwise keep moving the
        // transform after death.
        transform.DOKill();

    }

    IEnumerator MoveCoroutine()
    {

        while (true)
        {
            transform.DORotate(new Vector3(0f, 0f, -10), 0.2f, RotateMode.Fast);
            transform.DOMove(transform.position + new Vector3(0f, 0.05f ,0f), 0.3f);
            // Real-time waits keep the 0.21 s rhythm independent of Time.timeScale.
            yield return new WaitForSecondsRealtime(0.21f);

            transform.DORotate(new Vector3(0f, 0f, 10f), 0.2f, RotateMode.Fast);
            transform.DOMove(transform.position - new Vector3(0f, 0.05f, 0f), 0.3f);
            yield return new WaitForSecondsRealtime(0.21f);
        }
    }
}
