/*
 * Shows five times the high score every frame, so 40 becomes 200.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class faceBookShareText : MonoBehaviour {

    void Update()
    {
        GetComponent<Text>().text = ((int)playerData.highScore * 5).ToString();
    }
}
