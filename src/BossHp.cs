/*
 * Tracks a boss's health: Start fills hp from maxHp and calls the OnStart hook, and Hit lowers hp,
 * flashes child 0 red and tweens the hpBarIn x-scale to the remaining fraction while Update fades
 * the flash. A killing hit launches the boss upward, runs OnHit and tells the player object it has
 * won.
 */
using UnityEngine;
using DG.Tweening;

public class BossHp : MonoBehaviour
{
    public int maxHp;
    public int hp;
    public int bonusDuration;
    public int bonusMultiple;
    public GameObject hpBarIn;
    void Start()
    {
        hp = maxHp;
        OnStart();
    }

    public virtual void OnStart()
    {

    }

    public virtual void Update()
    {
        // Fades the hit flash back to white, adding 0.2 per channel each frame up to 1; red
        // (1,0,0) returns to white in five frames.
        if (transform.GetChild(0).GetComponent<SpriteRenderer>().color != Color.white)
        {
            Color tempColor = transform.GetChild(0).GetComponent<SpriteRenderer>().color;
            tempColor = new Color(Mathf.Min(tempColor.r + 0.2f, 1f), Mathf.Min(tempColor.g + 0.2f, 1f), Mathf.Min(tempColor.b + 0.2f, 1f));
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = tempColor;
        }
    }

    public virtual void Hit(int damage)
    {
        if(hp > 0)
        {
            // A hit kills when damage is at least hp: with hp 10, damage 10 gives 11 > 10 and
            // kills, while damage 9 leaves hp 1.
            if (damage + 1 > hp)
            {
                hp = 0;
                GetComponent<SpriteRenderer>().enabled = true;
                GetComponent<BoxCollider2D>().enabled = false;
                gameObject.AddComponent<Rigidbody2D>().AddForce(new Vector2(0, 300));
                OnHit();
                GameObject.Find("player").GetComponent<bossScenePlayer>().Win();
            }
            else
            {
                hp -= damage;
            }
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.red;
            // Killing the running bar tween stops rapid hits from fighting each other; 30 of 100
            // hp scales the bar to 0.3 over half a second.
            hpBarIn.transform.DOKill();
            hpBarIn.transform.DOScaleX((float)hp / (float)maxHp, 0.5f);
        }
    }

    public virtual void OnHit()
    {

    }
}
