/*
 * Slides the parent right 0.05 units per frame, destroying it once x exceeds 6.5.
 */
using UnityEngine;

public class BossSceneTreeScript : MonoBehaviour {
	void Update () {
        transform.parent.position = transform.parent.position + new Vector3(0.05f, 0f, 0f);

        if (transform.parent.position.x > 6.5f)
        {
            Destroy(transform.parent.gameObject);
        }
    }
}
