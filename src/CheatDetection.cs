/*
 * Starts or re-enables the speed-hack, obscured-value and time-cheat detectors. Each detection
 * freezes the game, writes a marker into the cheating text and reports the player to a server.
 * Speed and value cheats then end with the application quitting, while a time cheat is only
 * reported.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.Detectors;


/// <summary>
/// Starts the three anti-cheat detectors, or re-enables a detector instance that already exists.
/// The first instance is kept across scene loads, so the detectors' callbacks always reach a live
/// one; later copies hand it their text and destroy themselves.
/// </summary>
public class CheatDetection : MonoBehaviour
{
    public static CheatDetection instance;
    public Text cheating;
    public string serverAddress = "http://203.0.113.10:3000/";

    void Start()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy takes effect at the end of the frame, so a duplicate still runs the detector
            // block below.
            instance.cheating = cheating;
            Destroy(gameObject);
        }

        //Cheat
        if (SpeedHackDetector.Instance == null)
        {
            // A detector that already exists is re-enabled rather than started again.
            SpeedHackDetector.StartDetection(SpeedHackDetectionEvent);
        }
        else
        {
            SpeedHackDetector.Instance.enabled = true;
        }
               
        if (ObscuredCheatingDetector.Instance == null)
        {
            ObscuredCheatingDetector.StartDetection(CheatingDetectionEvent);
        }
        else
        {
            ObscuredCheatingDetector.Instance.enabled = true;
        }

        //TimeCheat
        if (TimeCheatingDetector.Instance == null)
        {
            TimeCheatingDetector.StartDetection(TimeCheatingDetectionEvent, null, null);
        }
        else
        {
            TimeCheatingDetector.Instance.enabled = true;
        }
    }

    public void SpeedHackDetectionEvent()
    {
        StartCoroutine(SpeedHackDetectionCoroutine());

        cheating.text = "fuckyouSpeed";
    }

    public void CheatingDetectionEvent()
    {
        StartCoroutine(DetectionCoroutine());

        cheating.text = "fuckyouCheat";
    }

    public void TimeCheatingDetectionEvent()
    {
        StartCoroutine(TimeDetectionCoroutine());

        cheating.text = "fuckyouTime";
    }

    IEnumerator SpeedHackDetectionCoroutine()
    {
        Time.timeScale = 0;


        // Without a connection no report can be sent, so quitting is requested right away.
        if (Application.internetReachability == NetworkReachability.NotReachable)
            Application.Quit();

        // Only a player with an online id is reported, and the coroutine waits for the request to
        // finish before quitting.
        if(playerData.onlineId != string.Empty)
        { 
        WWW wwwCheat = new WWW(serverAddress + "cheatUser?id=" + WWW.EscapeURL(playerData.onlineId) + "&crystal=speedhack");

        yield return wwwCheat;
        }

        Application.Quit();
    }

    

    IEnumerator DetectionCoroutine()
    {
        Time.timeScale = 0;

        //인터넷 안되면 게임 종료
        if (Application.internetReachability == NetworkReachability.NotReachable)
            Application.Quit();

        if (playerData.onlineId != string.Empty)
        {
            WWW wwwCheat = new WWW(serverAddress + "cheatUser?id=" + WWW.EscapeURL(playerData.onlineId) + "&crystal=cheating");

            yield return wwwCheat;
        }
        
        Application.Quit();
    }

    IEnumerator TimeDetectionCoroutine()
    {
        Time.timeScale = 0;

        // Unlike the other two, a time cheat freezes the game and reports but does not quit.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        { 
        //아이디가 없으면 ban시키지 않음
            if (playerData.onlineId != string.Empty)
            {
                WWW wwwCheat = new WWW(serverAddress + "cheatUser?id=" + WWW.EscapeURL(playerData.onlineId) + "&crystal=timecheating");

                yield return wwwCheat;
            }
        }
    }
}
