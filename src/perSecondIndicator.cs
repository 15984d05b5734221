using UnityEngine;
using UnityEngine.UI;

public class perSecondIndicator : MonoBehaviour {


    // Update is called once per frame
    void Update () {
        // Rebuilds the string every frame; the label reads "/min" whatever
        // RevenuePerSecond.revenue measures.
        GetComponent<Text>().text = "+" + RevenuePerSecond.revenue.ToString() + "/min";
    }
}
