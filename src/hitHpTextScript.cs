/*
 * Floats the text 200 units up over 0.5 seconds, then fades its alpha across 30 frames and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class hitHpTextScript : MonoBehaviour {
	
	void Start () {
        StartCoroutine(DestroyCoroutine());
	}

    IEnumerator DestroyCoroutine()
    {
        transform.DOMoveY(transform.position.y + 200f, 0.5f).SetEase(Ease.OutQuart);

        yield return new WaitForSeconds(0.5f);

        for(int i = 0; i < 30; i++)
        {
            Color tempc = GetComponent<Text>().color;
            // Alpha steps from 1 down to 1/30 on the last frame, and destruction follows instead
            // of a fully transparent frame.
            tempc.a = (1 - (i * (1.0f / 30.0f)));

            GetComponent<Text>().color = tempc;

            yield return null;
        }

        Destroy(gameObject);
    }
}
