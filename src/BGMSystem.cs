/*
 * Keeps one background-music object alive across scene loads. Every frame it sets the AudioSource
 * volume to the saved music volume in five named menu scenes, and to zero in every other scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGMSystem : MonoBehaviour {
    public static GameObject bgmInstance;	
	void Start () {
		if (bgmInstance == null) {	
			bgmInstance = gameObject;    
			DontDestroyOnLoad(gameObject);
		}else {
			Destroy(gameObject);  
		}
	}
	void Update () {
		if(SceneManager.GetActiveScene().name == "mainScene" || SceneManager.GetActiveScene().name == "bossSelect" || SceneManager.GetActiveScene().name == "collectionScene" || SceneManager.GetActiveScene().name == "shopScene" || SceneManager.GetActiveScene().name == "settingScene") {
			GetComponent<AudioSource> ().volume = playerData.bgmVolume;
		} else {
			GetComponent<AudioSource> ().volume = 0;
		}
	}
}
