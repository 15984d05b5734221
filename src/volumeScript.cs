/*
 * Each frame sets this AudioSource's volume from the shared music level when soundId is 0, and
 * from the effects level otherwise.
 */
using UnityEngine;

public class volumeScript : MonoBehaviour
{
    public int soundId;
    
    void Update()
    {
        if (soundId == 0)
        {
            GetComponent<AudioSource>().volume = playerData.bgmVolume;
        }
        else
        {
            GetComponent<AudioSource>().volume = playerData.fxVolume;
        }
    }
}
