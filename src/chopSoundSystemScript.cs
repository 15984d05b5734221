/*
 * Plays the chop sound, or rewinds it once it is over 0.05 seconds in, so rapid chops restart one
 * clip.
 */
using UnityEngine;

public class chopSoundSystemScript : MonoBehaviour {

	public void PlayChopSound () {
        if (GetComponent<AudioSource>().isPlaying) {
            if (GetComponent<AudioSource>().time > 0.05f) {
                GetComponent<AudioSource>().time = 0;
            }
        }else {
            GetComponent<AudioSource>().Play();
        }
	}
}
