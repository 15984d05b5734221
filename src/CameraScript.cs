/*
 * Scrolls the camera rightward after a target and never moves it leftward.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public Transform target;
    Vector2 cameraLeftTopBoundary;
    Vector2 cameraRightDownBoundary;

	// Use this for initialization
	void Start ()
    {
        cameraLeftTopBoundary = new Vector2(-5f, 3.5f);
        cameraRightDownBoundary = new Vector2(5f, -3.5f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(target)
        {
            // Once the target is one unit or more ahead, the camera sits exactly one unit behind
            // it; a camera at 10 with the target at 11.5 moves to 10.5.
            if (target.position.x >= transform.position.x + 1)
                transform.position = new Vector3(target.position.x - 1, transform.position.y, transform.position.z);
            
        }
	}

    public void SetTarget(GameObject targ)
    {
        target = targ.transform;
    }
}
