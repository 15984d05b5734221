/*
 * Runs the end-of-round result panel. AxeScript opens it with ShowResult, and one of two claim
 * buttons moves the round's getTrunks into the saved trunk total. CloseResult then shrinks the
 * panel and reloads the scene. The once flag, re-armed by ShowResult, makes only the first button
 * press count.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class messageScript : MonoBehaviour
{
    public GameObject messageObject;
    public GameObject title;
    public GameObject description;

    /// <summary>
    /// Cleared by any claim or close, so repeated presses cannot add getTrunks twice.
    /// </summary>
    bool once = true;

    public void ShowResult()
    {
        //결과창 보이기
        messageObject.transform.DOScale(new Vector3(1, 1, 1), .5f).SetEase(Ease.OutQuart);
        description.GetComponent<Text>().text = playerData.getTrunks.ToString();
        messageObject.GetComponent<AudioSource>().Play();
        once = true;
    }

    public void GetTrunks(BaseEventData ev) // 획득 버튼
    {
        if(once)
        { 
            //사운드 딜레이
            GameObject.Find("buttonResultConfirm").GetComponent<Image>().color = new Color(.5f, .5f, .5f, 1);
            GameObject.Find("buttonResultConfirm").GetComponent<AudioSource>().Play();
            // Skips the first 0.1 s of the click sound.
            GameObject.Find("buttonResultConfirm").GetComponent<AudioSource>().time = .1f;

            // Moves the round's count into the total and zeroes it, so the reloaded scene starts
            // from 0.
            playerData.trunks += (int)playerData.getTrunks;
            playerData.getTrunks = 0;

            SaveSystem.SaveTheGame();
            CloseResult();
            once = false;
        }
    }

    public void GetTurnksWithAds(BaseEventData ev) // 광고 보고 획득 버튼
    {
        // The cancel button greys out even when the press is ignored.
        GameObject.Find("buttonResultCancel").GetComponent<Image>().color = new Color(.5f, .5f, .5f, 1);

        if(once)
        { 
            //보상형비디오
            if (AdmobManager.rewardBasedVideo.IsLoaded())
            { 
                Debug.Log("admob reward base video Loaded!");
                // When the ad shows, no trunks are added and the panel is not closed here; without
                // an ad, the button pays like GetTrunks.
                AdmobManager.rewardBasedVideo.Show();
            }
            else
            {
                Debug.Log("admob reward base video not loaded!");
                playerData.trunks += (int)playerData.getTrunks;
                playerData.getTrunks = 0;

                SaveSystem.SaveTheGame();
                CloseResult();
            }
            once = false;
        }
    }

    public void CloseResult()
    {
        once = false;
        //결과창 숨김
        messageObject.transform.DOScale(new Vector3(0, 0, 1), .5f).SetEase(Ease.OutQuart);
        // The reload waits 0.5 s, the length of the closing tween.
        StartCoroutine(ReGame());
    }

    IEnumerator ReGame()
    {
        print("regame called");
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
