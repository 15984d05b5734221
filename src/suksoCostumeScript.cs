/*
 * Animates an object forever around its starting position: myId 0 loops a wobble and a hop, and
 * any other id drifts randomly near the start. randomTime holds each step's duration, so the wait
 * matches its tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class suksoCostumeScript : MonoBehaviour
{
    public int myId;
    private Vector3 startPos;
    private float randomTime;

    private void Start()
    {
        startPos = transform.position;

        if (myId == 0)
        {
            StartCoroutine(MoveStoneCoroutine());
        }
        else
        {
            StartCoroutine(MoveDevilCoroutine());
        }

    }

    IEnumerator MoveStoneCoroutine()
    {
        while (true)
        {
            randomTime = Random.Range(0.1f, 0.2f);
            transform.DORotate(new Vector3(0, 0, -20), randomTime);
            yield return new WaitForSeconds(randomTime);

            randomTime = Random.Range(0.1f, 0.2f);
            transform.DORotate(new Vector3(0, 0, 20), randomTime);
            yield return new WaitForSeconds(randomTime);

            transform.DORotate(new Vector3(0, 0, 0), 0.1f);
            // The reset tween takes 0.1 s but the wait is 0.2 s, which adds a short pause before
            // the hop.
            yield return new WaitForSeconds(0.2f);

            transform.DOMoveY(startPos.y + 0.5f, 0.2f).SetEase(Ease.OutQuart);
            yield return new WaitForSeconds(0.2f);

            transform.DOMoveY(startPos.y, 0.2f).SetEase(Ease.InQuart);
            // The drop takes 0.2 s, which leaves about 0.8 s at rest before the next cycle.
            yield return new WaitForSeconds(1.0f);
        }
    }

    IEnumerator MoveDevilCoroutine()
    {
        while (true)
        {
            randomTime = Random.Range(0.7f, 1.0f);
            // Each target lies up to 1 unit from the start on x and y, with z fixed at 100 and not
            // the starting z.
            transform.DOMove(new Vector3(startPos.x - Random.Range(-1.0f, 1.0f), startPos.y - Random.Range(-1.0f, 1.0f), 100), randomTime).SetEase(Ease.OutQuart);
            yield return new WaitForSeconds(randomTime);
        }
    }
    
}
