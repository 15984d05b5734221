using UnityEngine;
using UnityEngine.UI;

/// <summary>A test that plays from the host's start: its scenes and prefabs, mainScene loaded, the notice closed.</summary>
public abstract class Play : Fresh
{
    protected Play()
    {
        Host.Setup("http://127.0.0.1:9/");
    }

    protected static void StartGame()
    {
        Engine.LoadSceneNow("mainScene");
        Engine.Frame();
        Host.Do("click noticeClose");
        Host.Do("wait 0.6");
    }

    protected static bool Open(string panel)
    {
        return GameObject.Find(panel).transform.localScale.x >= 0.5f;
    }

    protected static string Shown(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    /// <summary>Taps to start the power bar, waits until it shows the power, taps to throw.</summary>
    protected static void Throw(float power)
    {
        Host.Do("tap");
        Transform bar = GameObject.Find("powerBarIn").transform;
        for (int frame = 0; frame < 200 && Mathf.Abs(bar.localScale.x - power / 100f) > 0.001f; frame++)
            Engine.Frame();
        Host.Do("tap");
    }

    /// <summary>Runs frames until the result panel is open, for at most a minute of game time.</summary>
    protected static void UntilResult()
    {
        for (int frame = 0; frame < 3600 && !Open("resultPanel"); frame++)
            Engine.Frame();
    }
}
