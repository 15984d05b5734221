using UnityEngine;
using UnityEngine.UI;

public class coinUiScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so trunk changes from any script show at once.
        GetComponent<Text>().text = playerData.trunks.ToString();
    }
}
