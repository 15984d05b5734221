/*
 * Third boss health: OnStart spawns a hidden guard effect child and starts a repeating cycle of 5
 * real seconds open and then 1 second guarded. Its Hit matches the base Hit but ignores damage
 * while guarded and does not call OnHit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class thirdBossHp : BossHp
{
    public bool isGuard;
    public GameObject guardEffectPrefab;
    GameObject guardEffect;
    public override void OnStart()
    {
        guardEffect = Instantiate(guardEffectPrefab, transform);
        guardEffect.transform.localScale = new Vector2(0.6f, 0.6f);
        guardEffect.transform.localPosition = new Vector3(0, 0, 1);
        guardEffect.SetActive(false);
        StartCoroutine(guardCoroutine());
    }

    public override void Hit(int damage)
    {
        // Damage that lands during the guarded second is dropped entirely, not delayed.
        if (hp > 0 && !isGuard)
        {
            if (damage + 1 > hp)
            {
                hp = 0;
                GetComponent<SpriteRenderer>().enabled = true;
                GetComponent<BoxCollider2D>().enabled = false;
                gameObject.AddComponent<Rigidbody2D>().AddForce(new Vector2(0, 300));
                GameObject.Find("player").GetComponent<bossScenePlayer>().Win();

            }
            else
            {
                hp -= damage;
            }
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.red;
            hpBarIn.transform.DOKill();
            hpBarIn.transform.DOScaleX((float)hp / (float)maxHp, 0.5f);
        }
    }

    IEnumerator guardCoroutine()
    {
        while (true)
        {
            // Realtime waits keep the cycle independent of Time.timeScale; this coroutine belongs
            // to this component, so BossMoveParent's StopAllCoroutines does not end it.
            yield return new WaitForSecondsRealtime(5);
            isGuard = true;
            guardEffect.SetActive(true);
            yield return new WaitForSecondsRealtime(1);
            isGuard = false;
            guardEffect.SetActive(false);
        }
    }
}
