/*
 * Drives a pooled throwing axe: until thrown it copies the player's rotation, ThrowTheAxe or
 * ThrowTheAxeCritical launches it, and Update counts a hit once it passes the boss's x with a
 * random ±0.5 jitter. The hit knocks the axe back and starts DestroyCoroutine, which damages the
 * boss, shows a floating damage text, fades the axe, resets its state and hands it back to
 * ObjectPooler. Axes that fly past x 6 go back to the pool directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bossSceneAxe : MonoBehaviour
{
    GameObject particlePrefab;
    GameObject particleInstance;
    Coroutine axeSoundCoroutine = null;
    public GameObject hitHpTextPrefab;
    bool isThrowed = false;
    float prevY = 0;
    public int damage;
    bool isHit = false;
    bool collisionOnce = true;
    int isCritical = 1; // 1: normal 2: critical

    private void Start()
    {
        particlePrefab = Resources.Load<GameObject>("prefab/effect/par1");
        hitHpTextPrefab = Resources.Load<GameObject>("prefab/UI/hitHpText");
        transform.localEulerAngles = new Vector3(0, 0, 0);
        GetComponent<Rigidbody2D>().gravityScale = 0;
        GetComponent<TrailRenderer>().enabled = false;
        collisionOnce = true;
    }

    public void Update()
    {
        // Off-screen axes return to the pool without dealing damage.
        if (transform.position.x > 6)
        {
            if (particleInstance)
            {
                Destroy(particleInstance);
            }
            GetComponent<TrailRenderer>().startColor = new Color(1, 1, 1);
            collisionOnce = true;
            ObjectPooler.instance.ReturnThePrefab(gameObject);
        }
        if (transform.position.x > GameObject.FindGameObjectWithTag("boss").transform.position.x + Random.Range(-0.5f,0.5f) && isHit == false) // 보스한테 명중함
        {
            // After the hit the axe is knocked back to the left and dropped under gravity while it
            // fades.
            GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-1f,-5f), Random.Range(-5f,5f));
            GetComponent<Rigidbody2D>().gravityScale = 1;
            isHit = true;
            StartCoroutine(DestroyCoroutine());
        }
        if (!isThrowed)
        {
            transform.rotation = GameObject.Find("player").transform.rotation;
            return;
        }
    }

    public void ThrowTheAxe(float force)
    {
        isThrowed = true;
        // Horizontal speed equals force and upward speed is a random 3–7, so a stronger throw also
        // spins harder; the sound restarts 0.1 s in.
        GetComponent<Rigidbody2D>().velocity = new Vector2(force, Random.Range(3f,7f));
        GetComponent<Rigidbody2D>().AddTorque(-force * Random.Range(20f, 100f));
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().time = 0.1f;
    }

    public void ThrowTheAxeCritical()
    {
        isThrowed = true;
        // Flies level at 20 units per second, because gravity stays at the 0 set in Start or by
        // the last reset, and deals double damage.
        GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
        GetComponent<Rigidbody2D>().AddTorque(20 * Random.Range(20f, 100f));
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().time = 0.1f;
        isCritical = 2;
    }

    IEnumerator DestroyCoroutine()
    {
        // The buff is a percentage added with integer division: damage 10, critical 2 and
        // buffValues[8] 15 give 20 + 300/100 = 23, and a normal throw gives 10 + 150/100 = 11.
        GameObject.FindGameObjectWithTag("boss").GetComponent<BossHp>().Hit(damage * isCritical + (int)((float)(damage * isCritical) * VillageBuffSystem.buffValues[8]) / 100);
        GameObject tempText = Instantiate(hitHpTextPrefab, GameObject.Find("Canvas").transform);
        // Subtracts half of 1920×1080 from the screen point to place the text relative to the
        // canvas centre.
        tempText.transform.localPosition = Camera.main.WorldToScreenPoint(transform.position) - new Vector3(960, 540, 0);
        tempText.transform.localScale = new Vector2(1, 1);
        tempText.GetComponent<Text>().text = "-" + (damage * isCritical + (int)((float)(damage * isCritical) * VillageBuffSystem.buffValues[8]) / 100).ToString();
        if(isCritical == 2)
        {
            tempText.GetComponent<Text>().color = Color.red;
        }
        // While the third boss is guarding, its Hit ignores the damage, so the text shows the
        // guard label instead.
        if(GameObject.FindGameObjectWithTag("boss").GetComponent<thirdBossHp>() && GameObject.FindGameObjectWithTag("boss").GetComponent<thirdBossHp>().isGuard)
        {
            tempText.GetComponent<Text>().text = "무적";
        }
        Color col = transform.GetChild(0).GetComponent<SpriteRenderer>().color;
        for (int i=0; i<30; i++)
        {
            col.a = 1 - (float)(i + 1) / 30;
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = col;
            yield return null;
        }
        // Restores everything the throw and the hit changed so the pooled axe can be thrown again,
        // because Start does not run again when the object is reused.
        GetComponent<CircleCollider2D>().enabled = false;
        collisionOnce = true;
        GetComponent<TrailRenderer>().startColor = new Color(1, 1, 1);
        transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().gravityScale = 0;
        GetComponent<TrailRenderer>().enabled = false;
        isHit = false;
        isThrowed = false;
        isCritical = 1;
        ObjectPooler.instance.ReturnThePrefab(gameObject);
    }
}
