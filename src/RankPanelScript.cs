/*
 * Fills one ranking row's three text fields with a 1-based rank, a player id and a score string.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankPanelScript : MonoBehaviour
{
    public Text rankText;
    public Text idText;
    public Text scoreText;

    public void SetPanels(int rank, string id, string score)
    {
        rankText.text = rank.ToString();
        idText.text = id;
        scoreText.text = score;
    }
}
