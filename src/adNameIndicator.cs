/*
 * Each frame, shows the ad manager's current ad name inside angle brackets.
 */
using UnityEngine;
using UnityEngine.UI;

public class adNameIndicator : MonoBehaviour {
    void Update()
    {
        GetComponent<Text>().text = "<" + selfAdsManager.adName + ">";
    }
}
