/*
 * Keeps one SDK object alive across scenes, initializes the Facebook SDK once and activates the
 * app when it loads. CallFacebookShare opens a share dialog and rewards the player at once,
 * whatever the dialog's result. The reward is five times the high score in trunks; it also sets
 * the shared flag, increments currentTime and saves. Nothing happens if the SDK is not
 * initialized.
 */
using UnityEngine;
using Facebook.Unity;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class facebookSystem : MonoBehaviour {
    public static GameObject facebookSystemInstance;
    
	void Awake () {
        if (facebookSystemInstance == null) {
            facebookSystemInstance = gameObject;
            DontDestroyOnLoad(gameObject);
            if (!FB.IsInitialized) FB.Init(InitCallback, OnHideUnity);
        }
        else {
            Destroy(gameObject);
        }
    }

    void InitCallback() {
        if (FB.IsInitialized) {
            FB.ActivateApp();
        }
    }

    void OnHideUnity(bool isGameShow) {
    }

	public static void CallFacebookShare () {
        if (FB.IsInitialized) {
            FB.ShareLink(contentURL: new Uri("https://play.google.com/store/apps/details?id=com.examplegames.CHOPPINGHERO"), contentTitle: "나무꾼 히어로", contentDescription: "도끼질은 '하수'다. 도끼는 던져야 하는 것!", photoURL: new Uri("https://images.example/1024-export.png"));
            playerData.trunks += (playerData.highScore * 5);
            playerData.shared = true;
            playerData.currentTime++;
            SaveSystem.SaveTheGame();
        }
    }
}
