/*
 * Fourth boss mover: the inherited Start runs this MoveCoroutine and, through OnStart, the wing
 * flap. Its own Update stops coroutines at zero hp, kills the player once within 1 unit, and
 * switches to a faster boost below half health. Its bob is taller than the base one and reads
 * speed on every step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class fourthBossMove : BossMoveParent
{
    public GameObject[] wings;
    public GameObject boostEffect;
    bool onceBoost = true;
    bool dieOnce = true;
    float speed = -0.05f;
    public override void OnStart()
    {
        StartCoroutine(BodyMoveCoroutine());
    }
    void Update()
    {
        if (GetComponent<BossHp>().hp == 0)
        {
            StopAllCoroutines();
        }
        if (transform.position.x - GameObject.Find("player").transform.position.x < 1f && dieOnce)
        {
            GameObject.Find("player").GetComponent<bossScenePlayer>().Dead();
            dieOnce = false;
        }
        // Half of maxHp is a float, so with maxHp 99 the boost starts at hp 49; it triples the
        // leftward step from 0.05 to 0.15 and fires only once.
        if (GetComponent<BossHp>().hp < GetComponent<BossHp>().maxHp / 2f && onceBoost)
        {
            speed = -0.15f;
            boostEffect.SetActive(true);
            onceBoost = false;
        }
    }

    IEnumerator BodyMoveCoroutine()
    {
        while (true)
        {
            // Wings 0 and 1 swing to opposite ±10 degree angles every 0.3 s.
            for (int i=0; i<wings.Length; i++)
            {
                wings[0].transform.DORotate(new Vector3(0, 0, 10), 0.3f);
                wings[1].transform.DORotate(new Vector3(0, 0, -10), 0.3f);
            }
            yield return new WaitForSeconds(0.3f);
            for (int i = 0; i < wings.Length; i++)
            {
                wings[0].transform.DORotate(new Vector3(0, 0, -10), 0.3f);
                wings[1].transform.DORotate(new Vector3(0, 0, 10), 0.3f);
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    public override IEnumerator MoveCoroutine()
    {
        transform.DOMoveX(transform.position.x - 2, 2).SetEase(Ease.InOutSine);
        yield return new WaitForSeconds(2f);
        while (true)
        {
            // Speed is read on each step, so a boost takes effect on the next half-cycle.
            transform.DOMove(transform.position + new Vector3(speed, 0.4f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);

            transform.DOMove(transform.position + new Vector3(speed, -0.4f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);
        }
    }
}
