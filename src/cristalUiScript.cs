using UnityEngine;
using UnityEngine.UI;

public class cristalUiScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so cristal changes from any script show at once.
        GetComponent<Text>().text = playerData.cristal.ToString();
    }
}
