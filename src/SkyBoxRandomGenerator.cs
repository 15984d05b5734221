/*
 * Applies a skybox material chosen by a static index that persists across scene loads, and
 * advances that index on request. SkyboxTimeFlow steps the index, shows an interstitial when an
 * AdmobManager instance exists, and raises skyBoxMidNightEvent for indices 2 and 3 before applying
 * the material.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class SkyBoxRandomGenerator : MonoBehaviour
{


    public delegate void SkyBoxMidNight();

    public Material[] skyboxes;

    public static int mySkybox = 0;
    public static int myGround = 0;

    public SkyBoxMidNight skyBoxMidNightEvent;

    public void Start()
    {
        // Indices 2 and 3 are the night skies; skyBoxMidNightEvent is raised only when it has a
        // subscriber.
        if ((mySkybox == 2 || mySkybox == 3) && skyBoxMidNightEvent != null)
        {
            skyBoxMidNightEvent();
        }
        SetSkyBox(mySkybox);
    }

    public void SkyboxTimeFlow()
    {

		mySkybox++;
		if (AdmobManager.admobInstance)
		{
			AdmobManager.admobInstance.GetComponent<AdmobManager>().ShowInterstitial();
		}

        // With four materials, index 3 steps to 4 and wraps to 0.
        if (mySkybox >= skyboxes.Length)
        {
            mySkybox = 0;
        }

        if ((mySkybox == 2 || mySkybox == 3) && skyBoxMidNightEvent != null)
        {
            skyBoxMidNightEvent();
        }
        SetSkyBox(mySkybox);


    }

    public void SetSkyBox(int index)
    {
        RenderSettings.skybox = skyboxes[index];
    }

}
