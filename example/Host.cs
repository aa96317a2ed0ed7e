// The Unity player's part, input and screen side: runs frames, delivers taps the way NGUI's touch
// handling would, and prints what the open panel shows.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Host
{
    public const float FrameTime = 1f / 30f;

    // Loads the scene and runs its first frames, so the main menu opens.
    public static void Start()
    {
        PlayerLoop.Reset();
        Scene.Build();
        Wait(0.1f);
    }

    public static void Wait(float seconds)
    {
        for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0; i--) PlayerLoop.Frame(FrameTime);
    }

    // Taps the named object of the open panel when it can take a tap, then runs one frame.
    public static bool Tap(string name)
    {
        foreach (GameObject go in Tappable())
        {
            if (go.name != name) continue;
            go.SendMessage("OnClick");
            PlayerLoop.Frame(FrameTime);
            return true;
        }
        Console.WriteLine("nothing to tap at " + name);
        return false;
    }

    public static GameObject OpenPanel()
    {
        Transform root = GameNavigationController.Instance.transform;
        return root.childCount > 0 ? root.GetChild(0).gameObject : null;
    }

    // Active objects with an enabled collider and a button message.
    public static List<GameObject> Tappable()
    {
        List<GameObject> tappable = new List<GameObject>();
        foreach (GameObject go in Shown())
        {
            Collider col = go.GetComponent<Collider>();
            if (col != null && col.enabled && go.GetComponent<UIButtonMessage>() != null) tappable.Add(go);
        }
        return tappable;
    }

    // The open state, the labels and textures in view, grouped under their parents, and what can
    // be tapped.
    public static string ScreenText()
    {
        StringBuilder text = new StringBuilder("== " + OpenPanel().name + " ==\nlabels:");
        List<string> parents = new List<string>();
        Dictionary<string, string> textures = new Dictionary<string, string>();
        foreach (GameObject go in Shown())
        {
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.text != "" && InView(label)) text.Append(" [" + label.text.Replace("\n", " ") + "]");
            UITexture picture = go.GetComponent<UITexture>();
            if (picture == null || picture.mainTexture == null || !InView(picture)) continue;
            string parent = go.transform.parent.name;
            if (!textures.ContainsKey(parent))
            {
                parents.Add(parent);
                textures[parent] = "";
            }
            textures[parent] += " " + picture.mainTexture.name;
        }
        foreach (string parent in parents) text.Append("\n" + parent + ":" + textures[parent]);
        text.Append("\ntap:");
        foreach (GameObject go in Tappable()) text.Append(" " + go.name);
        return text.ToString();
    }

    static bool InView(UIWidget widget)
    {
        Vector3 p = widget.transform.position;
        return widget.alpha > 0f && Math.Abs(p.x) <= Screen.width / 2 && Math.Abs(p.y) <= Screen.height / 2;
    }

    // The active objects of the open panel, in scene order.
    static List<GameObject> Shown()
    {
        List<GameObject> shown = new List<GameObject>();
        AddShown(OpenPanel().transform, shown);
        return shown;
    }

    static void AddShown(Transform t, List<GameObject> shown)
    {
        if (!t.gameObject.activeSelf) return;
        shown.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) AddShown(t.GetChild(i), shown);
    }
}
