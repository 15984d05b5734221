/*
 * Drives one pooled tree. When the axe passes its x position, the tree is launched into spinning
 * flight and counted as a trunk. Once its parent is more than six units left of the camera, the
 * tree is reset and handed to ObjectPooler.ReturnThePrefab, and it is destroyed if that call
 * returns false.
 */
using UnityEngine;

public class TreeScript : MonoBehaviour
{
    public bool isManaged = false;
    float tempAxeSpeed;

    bool once = true;

    void Update()
    {

        // The once flag makes the hit fire a single time per tree until ResetStatus sets it again.
        if (transform.position.x < GameObject.FindGameObjectWithTag("axe").transform.position.x && once == true)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-50f, -200f), Random.Range(300f, 600f)));
            GetComponent<Rigidbody2D>().AddTorque(Random.Range(-100f, -1000f));
            GetComponent<Rigidbody2D>().gravityScale = 1;

            playerData.getTrunks = playerData.getTrunks + 1;

            GameObject.Find("chopingSoundSystem").GetComponent<chopSoundSystemScript>().PlayChopSound();
            once = false;
        }

        if (transform.parent.position.x < Camera.main.transform.position.x - 6)
        {
            ResetStatus();
            if (!ObjectPooler.instance.ReturnThePrefab(transform.parent.gameObject))
            {
                Destroy(transform.parent.gameObject);
            }
        }
    }

    /// <summary>
    /// Puts the tree back upright at its parent's origin with no motion or gravity, so a pooled
    /// copy can be hit again.
    /// </summary>
    public void ResetStatus()
    {
        transform.localPosition = new Vector2(0, 0);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GetComponent<Rigidbody2D>().angularVelocity = 0;
        transform.parent.localScale = new Vector2(1f, 1f);
        transform.eulerAngles = new Vector3(0, 0, 0);
        GetComponent<Rigidbody2D>().gravityScale = 0;
        once = true;
    }
}
