using UnityEngine;
using UnityEngine.UI;

public class treeUi : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so any change to trunks shows without events.
        GetComponent<Text>().text = playerData.trunks.ToString();
    }
}
