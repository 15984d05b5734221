/*
 * Keeps the chop count label showing the round's getTrunks; it starts hidden with a zero y scale.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class chopCountText : MonoBehaviour {
    void Start()
    {
        transform.localScale = new Vector2(1, 0);
    }

    void Update()
    {
        transform.GetChild(0).GetComponent<Text>().text = playerData.getTrunks.ToString();
    }
}
