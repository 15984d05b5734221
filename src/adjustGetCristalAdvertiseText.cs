/*
 * Each frame, switches the label between a reward version and a plain "Ok" version, depending on
 * the ad manager's isReward flag. The label is shifted sideways to fit the crystal icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class adjustGetCristalAdvertiseText : MonoBehaviour
{
    public GameObject crystalImage;

    void Update()
    {
        if (selfAdsManager.instance.isReward == true)
        {
            crystalImage.transform.localScale = new Vector2(1f, 1f);
            Vector3 local = transform.localPosition;
            local.x = -159f;
            transform.localPosition = local;
            GetComponent<Text>().text = "Get 1";
        }
        else
        {
            // Scaling to zero hides the crystal icon while the object stays active.
            crystalImage.transform.localScale = new Vector2(0f, 0f);
            Vector3 local = transform.localPosition;
            local.x = -150f;
            transform.localPosition = local;
            GetComponent<Text>().text = "Ok";
        }
    }
}
