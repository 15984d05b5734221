/*
 * Enters the scene named sceneName when a daily boss attempt remains, spending and saving one
 * attempt; otherwise it returns to mainScene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class bossSelectButton : MonoBehaviour {

    public string sceneName;
    public void GoBossScene(BaseEventData ev)
    {

        if((int)playerData.dailyBoss > 0)
        {
            playerData.dailyBoss--;
            SaveSystem.SaveTheGame();
            SceneManager.LoadScene(sceneName);
        }
        else
        {
            SceneManager.LoadScene("mainScene");
        }


    }
}
