// The start: loads scene 0 as Unity would, then takes the player's input as typed lines and runs
// one frame after each (see README.md for the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from the console. Main hooks scene building into scene loads, loads scene 0,
/// then reads one command per input line, and Run returns how many frames PlayerLoop.RunFrame runs
/// afterwards. Commands that name objects resolve them through Find, which walks the active
/// hierarchy from each root and accepts a full path or a "/"-bounded path ending. Show prints the
/// active texts, sliders, images, on-screen world objects and GUI labels.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        // The callback is set before LoadScene so that scene 0 is built when it loads. Every later
        // load also goes through Scenes.Build with its build index.
        SceneManager.sceneLoaded = (scene, mode) => Scenes.Build(scene.buildIndex);
        // 71 indices means scene 0 for the managers plus 1 to 70, each of which Scenes.Build
        // builds as the level scene.
        SceneManager.sceneCountInBuildSettings = 71;
        SceneManager.LoadScene(0);
        // The loaded scene gets three frames to set itself up before the first command is read.
        for (int i = 0; i < 3; i++) PlayerLoop.RunFrame();
        Console.WriteLine("Commands: tap NAME | touch X Y | release | key NAME | hit A B | part A B | wait S | show | quit");
        string line;
        // Input ends at end of stream (ReadLine returns null) or at "quit".
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank and "#" lines are skipped without running a frame, so command scripts can
            // carry comments.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // With redirected input the command is echoed, so the transcript shows which command
            // each response answers.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (line == "quit") break;
            int frames = Run(line);
            for (int i = 0; i < frames; i++) PlayerLoop.RunFrame();
        }
    }

    /// <summary>Carries out one command; returns how many frames to run after it.</summary>
    static int Run(string line)
    {
        // Splitting only at the first space keeps names with spaces, such as "Image (1)", in one
        // argument.
        string[] w = line.Split(new[] { ' ' }, 2);
        string arg = w.Length > 1 ? w[1].Trim() : "";
        // Only touch, hit and part use this split, so their object names cannot contain spaces.
        string[] two = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        switch (w[0])
        {
            case "tap":
                GameObject go = Find(arg);
                // The handler is invoked directly rather than through pointer input, so only the
                // interactable flag can refuse it.
                Button button = go == null ? null : go.GetComponent<Button>();
                if (button == null) Console.WriteLine("! no active button " + arg);
                else if (!button.interactable) Console.WriteLine("! " + arg + " is not interactable");
                else button.onClick.Invoke();
                return 1;
            case "touch":
                // Invariant culture makes "1.5" parse the same under any locale.
                if (two.Length == 2 && float.TryParse(two[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                    && float.TryParse(two[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) Input.Touch(x, y);
                else Console.WriteLine("! touch takes two numbers: X Y");
                return 1;
            case "release":
                Input.Release();
                return 1;
            case "key":
                KeyCode key;
                if (Enum.TryParse(arg, out key)) Input.PressKey(key);
                else Console.WriteLine("! no key " + arg);
                return 1;
            case "hit":
            case "part":
                // Both stay null unless exactly two names were given.
                Collider a = two.Length == 2 ? Collider(two[0]) : null, b = two.Length == 2 ? Collider(two[1]) : null;
                if (a == null || b == null) Console.WriteLine("! " + w[0] + " takes two active objects with colliders: A B");
                else if (w[0] == "hit") Physics.ReportContact(a, b);
                else Physics.ReportSeparation(a, b);
                return 1;
            case "wait":
                float s;
                // Seconds become frames at 60 per second. For example, "wait 0.5" gives 30 frames
                // and "wait 1.26" gives 75.6, rounded to 76.
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) return (int)Math.Round(s * 60);
                Console.WriteLine("! wait takes seconds");
                return 0;
            case "show":
                foreach (GameObject root in PlayerLoop.RootObjects()) Show(root, root.name);
                foreach (string label in GUILayout.labels) Console.WriteLine("GUI: \"" + label + "\"");
                return 1;
            default:
                Console.WriteLine("! unknown command: " + line);
                return 0;
        }
    }

    /// <summary>
    /// Returns null when the object is not found or has no Collider.
    /// </summary>
    static Collider Collider(string name)
    {
        GameObject go = Find(name);
        return go == null ? null : go.GetComponent<Collider>();
    }

    /// <summary>The first active object whose name, or path ending such as "SKIN3/Image (1)", is spec.</summary>
    static GameObject Find(string spec)
    {
        // Every active object is collected first, in depth-first order from each root, so the
        // first match wins. For example, "Button" resolves to SKIN1's button, not SKIN3's.
        List<KeyValuePair<string, GameObject>> all = new List<KeyValuePair<string, GameObject>>();
        foreach (GameObject root in PlayerLoop.RootObjects()) Walk(root, root.name, all);
        foreach (KeyValuePair<string, GameObject> p in all)
            if (p.Key == spec || p.Key.EndsWith("/" + spec)) return p.Value;
        return null;
    }

    static void Walk(GameObject go, string path, List<KeyValuePair<string, GameObject>> into)
    {
        // Stopping at an inactive object also skips all of its descendants, even active ones.
        if (!go.activeSelf) return;
        into.Add(new KeyValuePair<string, GameObject>(path, go));
        foreach (Transform child in go.transform) Walk(child.gameObject, path + "/" + child.gameObject.name, into);
    }

    /// <summary>
    /// Prunes inactive subtrees in the same way as Walk.
    /// </summary>
    static void Show(GameObject go, string path)
    {
        if (!go.activeSelf) return;
        Text text = go.GetComponent<Text>();
        // Newlines are escaped so each entry stays on one output line.
        if (text != null) Console.WriteLine(path + ": \"" + text.text.Replace("\n", "\\n") + "\"");
        Slider slider = go.GetComponent<Slider>();
        if (slider != null) Console.WriteLine(path + ": slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            Sprite sp = image.sprite;
            // Prints "-" without a sprite. A texture name, such as a loaded picture's file name,
            // is preferred; otherwise the sprite name is used, which for a Resources placeholder
            // is its path.
            string picture = sp == null ? "-" : sp.texture != null ? sp.texture.name : sp.name;
            // Fill is printed only below 1, e.g. " fill 0.25".
            Console.WriteLine(path + ": image " + picture + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
        }
        // UI objects are skipped; only world objects with a collider or renderer report positions.
        if (!(go.transform is RectTransform) && (go.GetComponent<Collider>() != null || go.GetComponent<MeshRenderer>() != null || go.GetComponent<SpriteRenderer>() != null))
        {
            Vector3 p = go.transform.position, v = Camera.main.WorldToViewportPoint(p);
            // Only objects inside the main camera's viewport, 0 to 1 on both axes, are listed.
            if (v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1)
                Console.WriteLine(path + " at (" + p.x.ToString("0.00", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.00", CultureInfo.InvariantCulture) + ")");
        }
        foreach (Transform child in go.transform) Show(child.gameObject, path + "/" + child.gameObject.name);
    }
}
