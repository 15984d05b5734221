/*
 * Starts its audio 0.15 seconds in, and deactivates its panel when the event fires.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class touchBackPanel : MonoBehaviour
{
    public void Start()
    {
        GetComponent<AudioSource>().time = 0.15f;
    }

    public void DestroyThisPanel(BaseEventData ev)
    {
        gameObject.SetActive(false);
    }
}
