/*
 * On death, hides the sprites of child 0 and of the first child under children 1 and 2, while the
 * base Hit shows the body's own sprite.
 */
using UnityEngine;

public class firstBossHp : BossHp
{
    public override void OnHit()
    {
        transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
    }
}
