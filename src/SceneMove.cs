/*
 * Loads the scene named by sceneName whenever a UI event calls goScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMove : MonoBehaviour {

    public string sceneName;

    public void goScene(UnityEngine.EventSystems.BaseEventData ev) {

        SceneManager.LoadScene(sceneName);
    }
}
