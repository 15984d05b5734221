/*
 * Treats a mouse or touch release as a tap when the pointer moved at most 10 pixels since going
 * down, and then invokes executeMethod. Longer drags count as scrolling and are ignored. The tap
 * must also hit this object as the first result of a raycast through the Canvas object's
 * GraphicRaycaster.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class itemScrollScript : MonoBehaviour
{
    Vector2 touchLocation;
    Vector2 endLocation;
    GraphicRaycaster gr;
    PointerEventData ped;
    public UnityEvent executeMethod;
    // Start is called before the first frame update
    void Start()
    {
        gr = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
        ped = new PointerEventData(null);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            touchLocation = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            endLocation = Input.mousePosition;
            // Example: down at (100,100) and up at (106,108) gives a distance of 10, which still
            // counts as a tap.
            float swipeDistance = Mathf.Sqrt(Mathf.Pow(touchLocation.x - endLocation.x, 2) + Mathf.Pow(touchLocation.y - endLocation.y, 2));
            ped.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            gr.Raycast(ped, results);
            if (swipeDistance <= 10f)
            {
                if (results.Count > 0 && results[0].gameObject == this.gameObject)
                {
                    if (executeMethod != null)
                    {
                        executeMethod.Invoke();
                    }
                }
            }
        }

    }
}
