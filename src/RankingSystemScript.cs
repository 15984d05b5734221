/*
 * Shows the high score and the player's placing from a web server at _address. With an online id
 * set, Start runs a chain of coroutines, each started when the previous request ends: post the
 * score, post the top score, then fetch the top list and build one row per entry. If the player is
 * not in that list, a percentile is fetched instead. Without an id, no request is sent and an
 * alert panel scales in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class RankingSystemScript : MonoBehaviour
{
    public GameObject rankingPrefab;
    public GameObject scrollCotent;
    public GameObject loadingText;
    public GameObject alertPanel;
    public Text scoreText;
    public Text rankText;
    public string _address = "http://203.0.113.10:3000/";
    public string myRank = string.Empty;
    
    void Start()
    {
        if (playerData.onlineId == string.Empty || playerData.onlineId == null)
        {
            alertPanel.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutQuart);
        }
        else
        {
            StartCoroutine(postScore());
        }

        scoreText.text = playerData.highScore.ToString();
        rankText.text = "Loading...";
    }
    

    IEnumerator postScore()
    {
        WWW wwwUri = new WWW(_address + "postScore?id=" + System.Uri.EscapeDataString(playerData.onlineId) + "&score=" + playerData.highScore.ToString());
        // The response body is not read; the request only has to finish before the next step
        // starts.
        yield return wwwUri;
        StartCoroutine(postTopScore());
    }


    IEnumerator postTopScore()
    {
        WWW wwwUri = new WWW(_address + "postTopScore?id=" + System.Uri.EscapeDataString(playerData.onlineId) + "&score=" + playerData.highScore.ToString());
        yield return wwwUri;
        StartCoroutine(getTopScore());
    }

    IEnumerator getScore()
    {
        WWW wwwUri = new WWW(_address + "getRanking?score=" + playerData.highScore.ToString());
        yield return wwwUri;
        // The reply is shown as a percentage, so a reply of 12 displays as 12%.
        myRank = wwwUri.text + "%";
        rankText.text = myRank;
    }

    IEnumerator getTopScore()
    {
        WWW wwwUri = new WWW(_address + "getTopRanking?id=" + System.Uri.EscapeDataString(playerData.onlineId));
        yield return wwwUri;
        loadingText.SetActive(false);

        // A reply of exactly 99 builds no rows and leaves rankText at Loading....
        if (wwwUri.text != "99")
        {
            JSONObject json = new JSONObject(wwwUri.text);
            Vector2 scrollContentSize = scrollCotent.GetComponent<RectTransform>().sizeDelta;
            // Content height is 250 units per row plus 50, so 4 entries give 1050.
            scrollContentSize.y = json.Count * 250 + 50;
            scrollCotent.GetComponent<RectTransform>().sizeDelta = scrollContentSize;

            for (int i = 0; i < json.Count; i++)
            {
                string id = json[i]["id"].ToString();
                // Serialized JSON strings keep their quotes, so the first and last characters are
                // cut.
                id = id.Substring(1, id.Length - 2);

                string score = json[i]["score"].ToString();
                score = score.Substring(1, score.Length - 2);

                GameObject rank = Instantiate(rankingPrefab, scrollCotent.transform);
                // Rows stack downward 250 units apart: row 0 at y -150, row 1 at -400.
                rank.transform.localPosition = new Vector2(641.5f, -150 - i * 250);
                rank.GetComponent<RankPanelScript>().SetPanels(i + 1, id, score);

                if (id == playerData.onlineId)
                {
                    rank.GetComponent<Outline>().effectColor = Color.red;

                    myRank = (i + 1).ToString();
                    var color = new Color(1, 1, 1);
                    // By zero-based index: red for 1st, yellow for 2nd and 3rd, cyan up to 10th,
                    // green up to 50th, white below that.
                    if (i == 0) { color = Color.red; }
                    else if (i <= 2) { color = Color.yellow; }
                    else if (i <= 9) { color = Color.cyan; }
                    else if (i <= 49) { color = Color.green; }
                    rankText.GetComponent<Outline>().effectColor = color;

                    if (i == 0) { rankText.text = myRank + " st"; }
                    else if (i == 1) { rankText.text = myRank + " nd"; }
                    else if (i == 2) { rankText.text = myRank + " rd"; }
                    else { rankText.text = myRank + " th"; }
                }
            }

            // myRank is still empty when the player's id was not in the list, so the percentile
            // fallback runs.
            if (myRank == string.Empty)
            {
                StartCoroutine(getScore());
            }
        }
    }
}
