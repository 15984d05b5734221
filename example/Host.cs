// The host that plays Unity's part: registers the scenes and prefabs, loads mainScene and turns typed commands into a player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Used when no --server argument is given; Setup adds a trailing slash if one is missing.
    /// </summary>
    public static string server = "http://127.0.0.1:3000/";

    /// <summary>Registers every scene builder and prefab; the server address goes into the scenes' address fields.</summary>
    public static void Setup(string serverAddress)
    {
        // With a trailing slash, later concatenations such as the coupon address join the server
        // and path with exactly one slash.
        server = serverAddress.EndsWith("/") ? serverAddress : serverAddress + "/";
        Scene("mainScene", MainScene.Build);
        VillageScene.Register();
        BossScenes.Register();
        CollectionScene.Register();
        ShopScene.Register();
        SettingScene.Register();
        RankingScene.Register();
        Prefabs.Build();
    }

    /// <summary>Registers a scene's builder; the panels list starts empty for each build.</summary>
    public static void Scene(string name, Action builder)
    {
        // The wrapper clears Make.panels before each build, so panels from the previous scene are
        // dropped and Screen lists only the current build's panels.
        Engine.RegisterScene(name, () =>
        {
            Make.panels.Clear();
            builder();
        });
    }

    public static void Main(string[] args)
    {
        string serverAddress = server;
        // Arguments are read in flag-value pairs; a lone trailing flag is ignored, and an unknown
        // flag is skipped together with its value.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--server")
                serverAddress = args[i + 1];
            else if (args[i] == "--lang" && args[i + 1] == "ko")
                Application.systemLanguage = SystemLanguage.Korean;
            else if (args[i] == "--save")
                Application.persistentDataPath = Path.GetFullPath(args[i + 1]);
        }
        Setup(serverAddress);
        Engine.LoadSceneNow("mainScene");
        // One frame runs after loading, before the first command is read.
        Engine.Frame();
        string line;
        // The loop stops on a quit request or at end of input; an ArgumentException, such as an
        // unknown object name, prints its message and the next line is read.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>Runs one typed command; returns what it prints.</summary>
    public static string Do(string line)
    {
        // At most three words: the third keeps the rest of the line, so type couponInputField a b
        // c sets the field to "a b c".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return "";
        string command = words[0];
        string arg = words.Length > 1 ? words[1] : null;
        string rest = words.Length > 2 ? words[2] : null;
        switch (command)
        {
            case "tap":
                // With no argument it taps the screen centre; with two numbers, that point; with
                // one word, the named object's screen point, so tap 100 200 presses at (100, 200).
                Tap(arg == null ? new Vector2(960, 540) : rest != null ? new Vector2(Number(arg), Number(rest)) : ScreenPoint(Named(arg)));
                return "";
            case "swipe":
                // The first x is arg and the other three numbers are in rest, so swipe 0 0 100 0
                // splits rest into 0, 100 and 0.
                string[] to = (rest ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (to.Length != 3)
                    throw new ArgumentException("usage: swipe X1 Y1 X2 Y2");
                Swipe(new Vector2(Number(arg), Number(to[0])), new Vector2(Number(to[1]), Number(to[2])));
                return "";
            case "click":
                Pointer(arg, EventTriggerType.PointerClick);
                return "";
            case "press":
                Pointer(arg, EventTriggerType.PointerDown);
                return "";
            case "release":
                Pointer(arg, EventTriggerType.PointerUp);
                return "";
            case "key":
                // An unknown key name makes Enum.Parse throw ArgumentException, which Main prints.
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                Engine.Frame();
                return "";
            case "type":
                InputField field = Named(arg).GetComponent<InputField>();
                field.text = rest ?? "";
                // Both events fire, as if the text had been typed and the edit then ended.
                field.onValueChanged.Invoke(field.text);
                field.onEndEdit.Invoke(field.text);
                Engine.Frame();
                return "";
            case "slide":
                Named(arg).GetComponent<Slider>().value = Number(rest);
                Engine.Frame();
                return "";
            case "wait":
                Engine.Run(Number(arg));
                return "";
            case "show":
                // The result is printed and also returned.
                string shown = arg == null ? Screen() : Describe(Named(arg));
                Console.WriteLine(shown);
                return shown;
            default:
                Console.WriteLine("unknown command: " + command);
                return "";
        }
    }

    static float Number(string text)
    {
        // Invariant culture, so 1.5 parses the same on any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>The active object of that name; an unknown name stops the command.</summary>
    public static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
            throw new ArgumentException("no active object named " + name);
        return found;
    }

    /// <summary>A finger down at a screen point, lifted the next frame.</summary>
    public static void Tap(Vector2 point)
    {
        Input.Press(OnScreen(point));
        Engine.Frame();
        // The press and the release land in separate frames, so scripts see the finger down for
        // one frame.
        Input.Release();
        Engine.Frame();
    }

    /// <summary>A finger down at one screen point, moved to the other over ten frames and lifted there.</summary>
    public static void Swipe(Vector2 from, Vector2 to)
    {
        // The end point is checked before the press, so a bad destination throws without leaving a
        // finger down.
        OnScreen(to);
        Input.Press(OnScreen(from));
        Engine.Frame();
        for (int step = 1; step <= 10; step++)
        {
            // The finger moves a tenth of the way each frame: from (0,0) to (100,0) it is at 10
            // after step 1 and exactly 100 after step 10.
            Input.mousePosition = from + (to - from) * (step / 10f);
            Engine.Frame();
        }
        Input.Release();
        Engine.Frame();
    }

    static Vector2 OnScreen(Vector2 point)
    {
        // The bounds are inclusive, so the corners (0,0) and (1920,1080) pass.
        if (point.x < 0 || point.x > 1920 || point.y < 0 || point.y > 1080)
            throw new ArgumentException(point + " is outside the 1920x1080 screen");
        return point;
    }

    /// <summary>Where the object is on screen: canvas pixels for UI, the camera's mapping for the world.</summary>
    public static Vector2 ScreenPoint(GameObject go)
    {
        Canvas canvas = go.GetComponentInParentCanvas();
        if (canvas != null)
        {
            Vector3 local = canvas.transform.InverseTransformPoint(go.transform.position);
            // Canvas coordinates have the origin at the centre, so adding 960 and 540 moves it to
            // the bottom-left: a button at (-800, 450) taps at (160, 990).
            return new Vector2(local.x + 960, local.y + 540);
        }
        return Camera.main.WorldToScreenPoint(go.transform.position);
    }

    static Canvas GetComponentInParentCanvas(this GameObject go)
    {
        // The walk starts at the object itself and returns the nearest canvas above it, or null
        // for world objects.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            Canvas canvas = t.GetComponent<Canvas>();
            if (canvas != null)
                return canvas;
        }
        return null;
    }

    static void Pointer(string name, EventTriggerType type)
    {
        GameObject target = Named(name);
        if (!Visible(target.transform))
            throw new ArgumentException(name + " is not on screen");
        PointerEventData data = new PointerEventData(null) { position = ScreenPoint(target) };
        // One click can fire a Button's onClick, an IAPButton's purchase and an EventTrigger's
        // click, in that order, when the object has all of them.
        if (type == EventTriggerType.PointerClick && target.GetComponent<Button>() != null)
            target.GetComponent<Button>().onClick.Invoke();
        if (type == EventTriggerType.PointerClick && target.GetComponent<UnityEngine.Purchasing.IAPButton>() != null)
            target.GetComponent<UnityEngine.Purchasing.IAPButton>().PurchaseProduct();
        EventTrigger trigger = target.GetComponent<EventTrigger>();
        if (trigger != null && type == EventTriggerType.PointerClick)
            trigger.OnPointerClick(data);
        else if (trigger != null && type == EventTriggerType.PointerDown)
            trigger.OnPointerDown(data);
        else if (trigger != null)
            trigger.OnPointerUp(data);
        Engine.Frame();
    }

    /// <summary>The scene, the sky when one is set, every active text with its object's name, then every open panel.</summary>
    public static string Screen()
    {
        List<string> lines = new List<string> { "[" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "]" };
        if (RenderSettings.skybox != null)
            lines.Add("sky: " + RenderSettings.skybox.name);
        foreach (Text text in Texts())
            lines.Add(text.name + ": " + text.text.Replace("\n", " / "));
        foreach (GameObject panel in Make.panels)
        {
            // A panel counts as open once it is active and its x scale is at least 0.5, so one
            // that grows in from zero is listed halfway through.
            if (panel && panel.activeInHierarchy && panel.transform.localScale.x >= 0.5f)
                lines.Add("open panel: " + panel.name);
        }
        return string.Join(Environment.NewLine, lines);
    }

    static IEnumerable<Text> Texts()
    {
        foreach (GameObject go in Engine.Live())
        {
            Text text = go.GetComponent<Text>();
            // Only texts that are active, non-empty and not collapsed by any zero-scaled ancestor
            // are listed.
            if (text != null && go.activeInHierarchy && text.text.Length > 0 && Visible(go.transform))
                yield return text;
        }
    }

    static bool Visible(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            // Any ancestor with x or y scale under 0.01 hides the object, so the children of a
            // panel at scale (0,1,1) are hidden.
            if (Math.Abs(t.localScale.x) < 0.01f || Math.Abs(t.localScale.y) < 0.01f)
                return false;
        }
        return true;
    }

    static string Describe(GameObject go)
    {
        string line = go.name + (go.activeInHierarchy ? "" : " (inactive)") + " at " + go.transform.position + " scale " + go.transform.localScale;
        Text text = go.GetComponent<Text>();
        if (text != null)
            line += " text \"" + text.text + "\"";
        Image image = go.GetComponent<Image>();
        if (image != null && image.sprite != null)
            line += " sprite " + image.sprite.name;
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null && sprite.sprite != null)
            line += " sprite " + sprite.sprite.name;
        Slider slider = go.GetComponent<Slider>();
        // Values are written with invariant culture, matching what Number parses.
        if (slider != null)
            line += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null)
            line += " volume " + audio.volume.ToString(CultureInfo.InvariantCulture);
        return line;
    }
}
