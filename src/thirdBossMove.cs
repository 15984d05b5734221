/*
 * Third boss mover: on top of the inherited approach and bob, every 0.3 s each body part is sent
 * toward a random local x within ±0.2 over 0.3–0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class thirdBossMove : BossMoveParent
{
    public GameObject[] body;
    public override void OnStart()
    {
        StartCoroutine(BodyMoveCoroutine());
    }

    IEnumerator BodyMoveCoroutine()
    {
        while (true)
        {
            for (int i =0; i < body.Length; i++)
            {
                // Killing the unfinished tween lets the new target start from the part's current
                // position.
                body[i].transform.DOKill();
                body[i].transform.DOLocalMoveX(Random.Range(-0.2f, 0.2f), Random.Range(0.3f, 0.5f));
            }
            yield return new WaitForSecondsRealtime(0.3f);
        }
    }
}
