using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Walking boss that swings its legs; it keeps its own death checks instead of using
/// BossMoveParent.
/// </summary>
public class firstBossMove : MonoBehaviour
{
    public GameObject leftLeg;
    public GameObject rightLeg;

    bool dieOnce = true;
    // Start is called before the first frame update
    public void Start()
    {
        StartCoroutine(MoveLegsCoroutine());
    }

    // Update is called once per frame
    public void Update()
    {
        if(GetComponent<BossHp>().hp == 0)
        {
            StopAllCoroutines();
        }

        // This boss reaches the player at 2 units, a wider distance than the others.
        if (transform.position.x - GameObject.Find("player").transform.position.x < 2f && dieOnce)
        {
            GameObject.Find("player").GetComponent<bossScenePlayer>().Dead();
            dieOnce = false;
        }
    }
    /*
    * 다리가 움직이는 건 애니메이션으로 구현할까 생각해봤지만, 다른 애니메이션과 잘 섞이지 않을 것 같아서 코루틴으로 구현했다.
    */
    IEnumerator MoveLegsCoroutine()
    {
        // The entry slide of 2 units takes 2 seconds, and the wait matches it so the walk loop
        // starts only after it ends.
        transform.DOMoveX(transform.position.x - 2, 2).SetEase(Ease.InOutSine); // x -2 까지 2초간 시작 이다.
        yield return new WaitForSeconds(2f);
        while (true)
        {
            // One step: a 0.05 forward shuffle, then the legs swing 50 degrees in opposite
            // directions while the body rises 0.1; the next half reverses both.
            transform.DOMoveX(transform.position.x - 0.05f, 0.2f).SetEase(Ease.InOutSine); // 뚜벅
            yield return new WaitForSeconds(0.2f);
            leftLeg.transform.DORotate(new Vector3(0, 0, -50), 0.3f);
            rightLeg.transform.DORotate(new Vector3(0, 0, 50), 0.3f);
            transform.DOMove(transform.position + new Vector3(0, 0.1f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);

            transform.DOMoveX(transform.position.x - 0.05f, 0.2f).SetEase(Ease.InOutSine); // 뚜벅 
            yield return new WaitForSeconds(0.2f);
            leftLeg.transform.DORotate(new Vector3(0, 0, 50), 0.3f);
            rightLeg.transform.DORotate(new Vector3(0, 0, -50), 0.3f);
            transform.DOMove(transform.position - new Vector3(0, 0.1f, 0), 0.3f);
            yield return new WaitForSecondsRealtime(0.31f);
        }
    }
}
