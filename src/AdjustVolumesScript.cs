/*
 * Binds a UI slider to a shared volume setting, the music level when slideId is 0 and the effects
 * level otherwise; Start loads it and OnValueChanged stores it and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdjustVolumesScript : MonoBehaviour
{
    public int slideId;

    public void Start()
    {
        if (slideId == 0)
        {
            GetComponent<Slider>().value = playerData.bgmVolume;
        }
        else
        {
            GetComponent<Slider>().value = playerData.fxVolume;
        }
    }



    public void OnValueChanged()
    {
        if (slideId == 0)
        {
            playerData.bgmVolume = GetComponent<Slider>().value;
            GameObject bgmSystem = GameObject.Find("BGMSystem");

            // If an object named BGMSystem exists, its music level changes at once.
            if (bgmSystem)
            {
                bgmSystem.GetComponent<AudioSource>().volume = playerData.bgmVolume;
            }   
        }
        else
        {
            playerData.fxVolume = GetComponent<Slider>().value;
        }
        SaveSystem.SaveSettingData();
    }
}
