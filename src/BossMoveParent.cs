/*
 * Base boss mover: Start launches the overridable MoveCoroutine and then the OnStart hook. Update
 * halts every coroutine on this component once hp reaches zero, kills the player once when the
 * boss comes within 1.3 units, then runs OnUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BossMoveParent : MonoBehaviour
{
    bool dieOnce = true;
    public void Start()
    {
        StartCoroutine(MoveCoroutine());
        OnStart();
    }

    public virtual void OnStart()
    {

    }

    public virtual void OnUpdate()
    {

    }

    public void Update()
    {
        if (GetComponent<BossHp>().hp == 0)
        {
            StopAllCoroutines();
        }
        if (transform.position.x - GameObject.Find("player").transform.position.x < 1.3f && dieOnce)
        {
            GameObject.Find("player").GetComponent<bossScenePlayer>().Dead();
            dieOnce = false;
        }
        OnUpdate();
    }

    public virtual IEnumerator MoveCoroutine()
    {
        transform.DOMoveX(transform.position.x - 2, 2).SetEase(Ease.InOutSine); // x -2 까지 2초간 시작 이다.
        yield return new WaitForSeconds(2f);
        // After the 2 s approach, each 0.62 s cycle moves the boss 0.1 left and back to the same
        // height; each 0.31 s wait lets the 0.3 s tween finish before the next one starts from its
        // end point.
        while (true)
        {
            transform.DOMove(transform.position + new Vector3(-0.05f, 0.1f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);

            transform.DOMove(transform.position + new Vector3(-0.05f, -0.1f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);
        }
    }
}
