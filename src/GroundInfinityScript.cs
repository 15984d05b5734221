/*
 * Keeps moving this ground piece ahead of the tagged axe as it flies past, so the floor appears
 * endless.
 */
using UnityEngine;

public class GroundInfinityScript : MonoBehaviour
{
	GameObject targ;
    bool isTargetOn = true;

    void Start()
    {
        targ = GameObject.FindGameObjectWithTag("axe");
    }

	void Update ()
    {
        if (isTargetOn)
        {
            // If the axe is gone, it searches once more; finding none stops all further tracking.
            if (targ == null)
            {
                targ = GameObject.FindGameObjectWithTag("axe");

                if (targ == null)
                    isTargetOn = false;
            }

            else if (targ.transform.position.x > transform.position.x + 80)
            {
                // The stretch factor counts each 20 units past the 80-unit threshold, with a
                // minimum of 1; an axe 150 ahead gives (150-80)/20 = 3.
                int gradient = (int)((targ.transform.position.x - transform.position.x - 80) / 20);
                if (gradient < 1)
                    gradient = 1;

                Vector3 temp = transform.localPosition;
                transform.localScale = new Vector2(gradient, 1);
                // Each step advances the piece 92 local units.
                temp.x = temp.x + (20 * 4 * 1.15f);
                temp.z = -4;
                transform.localPosition = temp;
            }
        }
	}
}
