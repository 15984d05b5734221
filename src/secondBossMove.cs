/*
 * Second boss mover: approaches for 2 s, then bobs 0.3 up and down while stepping 0.05 left. It
 * also orbits its deco objects around itself, kills the player once within 0.5 units, and halts
 * its coroutines at zero hp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class secondBossMove : MonoBehaviour
{
    public GameObject[] deco;
    public float[] decoDegree;
    public float decoDistance;
    bool dieOnce = true;
    void Start()
    {
        StartCoroutine(MoveCoroutine());

        // Start replaces decoDegree with three angles, 0, 2π/3 and 4π/3, spaced 120 degrees apart,
        // so deco may hold at most three objects.
        decoDegree = new float[3];
        decoDegree[0] = 0;
        decoDegree[1] = 2.0943951f;
        decoDegree[2] = 4.1887902f;
    }

    void Update()
    {
        for(int i=0; i<deco.Length; i++)
        {
            deco[i].transform.localPosition = new Vector3(decoDistance * Mathf.Cos(decoDegree[i]), decoDistance * Mathf.Sin(decoDegree[i]), 0);
            // Each frame advances each angle by 0.01 radians at radius decoDistance, so the orbit
            // speed follows the frame rate.
            decoDegree[i] += 0.01f;
        }
        if (transform.position.x - GameObject.Find("player").transform.position.x < 0.5f && dieOnce)
        {
            GameObject.Find("player").GetComponent<bossScenePlayer>().Dead();
            dieOnce = false;
        }
        if (GetComponent<BossHp>().hp == 0)
        {
            StopAllCoroutines();
        }
    }

    IEnumerator MoveCoroutine()
    {
        transform.DOMoveX(transform.position.x - 2, 2).SetEase(Ease.InOutSine);
        yield return new WaitForSeconds(2f);
        while (true)
        {
            transform.DOMove(transform.position + new Vector3(-0.05f, 0.3f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);

            transform.DOMove(transform.position + new Vector3(-0.05f, -0.3f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);
        }
    }
}
