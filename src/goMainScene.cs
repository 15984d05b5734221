/*
 * Returns to mainScene on the Escape key, saving first, unless isBackButtonOn is false; GoBack
 * returns without saving.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class goMainScene : MonoBehaviour {

    public bool isBackButtonOn = true;

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && isBackButtonOn)
        {
            SaveSystem.SaveTheGame();
            SceneManager.LoadScene("mainScene");
        }
	}

    public void GoBack(BaseEventData ev)
    {
        SceneManager.LoadScene("mainScene");
    }
}
