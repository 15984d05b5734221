// The host's building blocks for scenes and prefabs: plain objects, the canvas, UI elements, panels and bound buttons.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Make
{
    /// <summary>Panels of the scene being built, in the order made: the ones "show" lists when open.</summary>
    public static readonly List<GameObject> panels = new List<GameObject>();

    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (tag != null)
            go.tag = tag;
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static T Add<T>(this GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    /// <summary>The screen canvas: local coordinates are pixels with the origin at the screen's centre.</summary>
    public static Transform Canvas()
    {
        GameObject canvas = Obj("Canvas");
        RectTransform rect = canvas.AddComponent<RectTransform>();
        rect.sizeDelta = new Vector2(1920, 1080);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        return canvas.transform;
    }

    public static GameObject UI(string name, Transform parent, float x = 0, float y = 0, float width = 100, float height = 100, string tag = null)
    {
        GameObject go = Obj(name, parent, x, y, tag);
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return go;
    }

    public static Image Image(string name, Transform parent, float x = 0, float y = 0, float width = 100, float height = 100, string tag = null)
    {
        return UI(name, parent, x, y, width, height, tag).AddComponent<Image>();
    }

    public static Text Text(string name, Transform parent, float x = 0, float y = 0, string text = "")
    {
        Text label = UI(name, parent, x, y, 200, 50).AddComponent<Text>();
        label.text = text;
        label.raycastTarget = false;
        return label;
    }

    /// <summary>A text whose words come from the translation sheet.</summary>
    public static Text Localized(string name, Transform parent, int stringId, float x = 0, float y = 0)
    {
        Text label = Text(name, parent, x, y);
        label.gameObject.AddComponent<TextLocalization>().stringId = stringId;
        return label;
    }

    /// <summary>A panel, closed (scale 0) unless open: the scripts tween its scale to open and close it.</summary>
    public static GameObject Panel(string name, Transform parent, bool open = false, float width = 800, float height = 600)
    {
        GameObject panel = UI(name, parent, 0, 0, width, height);
        panel.AddComponent<Image>();
        panel.transform.localScale = open ? Vector3.one : Vector3.zero;
        panels.Add(panel);
        return panel;
    }

    /// <summary>A button whose pointer click calls the handler, as an EventTrigger entry bound in the inspector.</summary>
    public static GameObject Button(string name, Transform parent, UnityAction<BaseEventData> onClick, float x = 0, float y = 0, string tag = null)
    {
        GameObject button = UI(name, parent, x, y, 200, 80, tag);
        button.AddComponent<Image>();
        EventTrigger trigger = button.AddComponent<EventTrigger>();
        if (onClick != null)
            trigger.Add(EventTriggerType.PointerClick, onClick);
        return button;
    }

    public static Sprite[] Sprites(string path, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = Resources.Load<Sprite>(path + i);
        return sprites;
    }

    /// <summary>A button that closes its panel through the game's ClosePanel.</summary>
    public static GameObject Closer(string name, GameObject panel, float x = 0, float y = -250)
    {
        ClosePanel close = Button(name, panel.transform, null, x, y).AddComponent<ClosePanel>();
        close.targetPanel = panel;
        close.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, close.Close);
        return close.gameObject;
    }

    /// <summary>The button back to mainScene through the game's goMainScene, which also takes the back key.</summary>
    public static void BackButton(Transform canvas, float x, float y, string name = "goMainScene")
    {
        goMainScene back = Button(name, canvas, null, x, y).AddComponent<goMainScene>();
        back.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, back.GoBack);
    }

    /// <summary>A button that loads another scene through the game's SceneMove.</summary>
    public static GameObject SceneButton(string name, Transform parent, string sceneName, float x = 0, float y = 0, string tag = null)
    {
        GameObject button = Button(name, parent, null, x, y, tag);
        SceneMove move = button.AddComponent<SceneMove>();
        move.sceneName = sceneName;
        button.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, move.goScene);
        return button;
    }
}
