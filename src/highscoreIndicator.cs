/*
 * Writes the current high score into this Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class highscoreIndicator : MonoBehaviour {

	void Update () {
        GetComponent<Text>().text = playerData.highScore.ToString();
	}
}
