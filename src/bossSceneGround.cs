/*
 * Scrolls the ground right by 0.05 each frame and sends it back to local x −19 once its world x
 * reaches 15, so it loops.
 */
using UnityEngine;

public class bossSceneGround : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < 15) // 19 - 4
        {
            transform.localPosition = transform.localPosition + new Vector3(0.05f, 0, 0); 
        }
        else
        {
            transform.localPosition = new Vector3(-19, 0, 0);
        }
    }
}
