/*
 * Recolors this object's particles: a coroutine picks a random RGB color each real-time second,
 * and Update writes it into the start color every frame.
 */
using System.Collections;
using UnityEngine;

public class effectColorChanger : MonoBehaviour
{
    Color myColor;
    // Use this for initialization
    void Start()
    {
        myColor = new Color();
        StartCoroutine(ColorChanger());
    }

    // Update is called once per frame
    void Update()
    {
        // startColor is a copy, so it is changed and then assigned back.
        var startColor = GetComponent<ParticleSystem>().main.startColor;
        var myMain = GetComponent<ParticleSystem>().main;
        startColor.color = myColor;
        myMain.startColor = startColor;
    }

    IEnumerator ColorChanger()
    {
        while (true)
        {
            myColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
            // A real-time wait keeps the colors changing while Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(1f);
        }
    }
}
