// The short host: loads the main scene view, runs frames and plays the game from typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds of one simulated frame; wait divides its seconds by this, so "wait 1" runs 50
    /// frames.
    /// </summary>
    public const float FRAME = 0.02f;

    /// <summary>
    /// Loads the Main scene, letting edit rewrite the view text first, then runs one frame so Start
    /// and a first Update have run before any command.
    /// </summary>
    public static void Start(Func<string, string> edit = null)
    {
        Engine.LoadScene("Main", edit);
        Engine.Frame(FRAME);
    }

    /// <summary>
    /// Runs one command, then a frame (wait: as many as its seconds take). Returns what went wrong,
    /// or null. A path names objects from the scene's root; NAME[i] is the i-th of that name.
    /// </summary>
    public static string Run(string line)
    {
        // Splits only at the first space, so words[0] is the command and the rest, spaces
        // included, is the argument: "click Canvas/A B" keeps "Canvas/A B" as one path.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        // For type, the path is the first word of the argument and the rest is the text, so "type
        // Canvas/Input hello world" looks up "Canvas/Input".
        string path = words[0] == "type" ? arg.Split(' ')[0] : arg;
        GameObject target = Find(path);
        // tap and wait act on no object, so they go on when Find returns null; every other command
        // needs an active object.
        if (target == null && words[0] != "tap" && words[0] != "wait")
            return "no active object at " + path;

        int frames = 1;
        switch (words[0])
        {
            case "click":
                // Calls every click handler on the object itself, not on its parents or children,
                // each with a fresh event.
                target.GetComponents<IPointerClickHandler>().ToList().ForEach(h => h.OnPointerClick(new PointerEventData()));
                break;
            case "press":
                target.GetComponents<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(new PointerEventData()));
                break;
            case "release":
                target.GetComponents<IPointerUpHandler>().ToList().ForEach(h => h.OnPointerUp(new PointerEventData()));
                break;
            case "type":
                // The text is what follows the path in the argument, with surrounding spaces
                // trimmed.
                target.GetComponent<InputField>().text = arg.Substring(path.Length).Trim();
                break;
            case "tap":
                Engine.Tap();
                break;
            case "wait":
                // Parsed in the invariant culture, so a dot is the decimal mark, then rounded to
                // whole frames: "wait 0.5" gives 0.5 / 0.02 = 25 frames, and a wait under 0.01
                // seconds gives none.
                frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FRAME);
                break;
            default:
                return "unknown command: " + words[0];
        }
        // Every other command gets one frame, so its effects (a tap, for instance, is seen by
        // Input in that frame) are in place before Texts reads the scene.
        for (int i = 0; i < frames; i++)
            Engine.Frame(FRAME);
        return null;
    }

    public static GameObject Find(string path)
    {
        // The first part is found by GameObject.Find; each later part is matched by name only
        // among the direct children of the one before.
        string[] parts = path.Split('/');
        GameObject root = GameObject.Find(parts[0]);
        Transform t = root == null ? null : root.transform;
        foreach (string part in parts.Skip(1))
        {
            int bracket = part.IndexOf('[');
            string name = bracket > 0 ? part.Substring(0, bracket) : part;
            // "Item[2]" picks the third child named Item, and no bracket means the first. A
            // bracket at position 0 counts as none, so the whole part stays the name.
            int index = bracket > 0 ? int.Parse(part.Substring(bracket + 1).TrimEnd(']')) : 0;
            // ElementAtOrDefault gives null when there are too few matches, and once t is null it
            // stays null for the remaining parts.
            t = t == null ? null : Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.name == name).ElementAtOrDefault(index);
        }
        // An object that exists but is inactive in the hierarchy is reported as absent.
        return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
    }

    /// <summary>The Canvas's active texts, input fields, toggles that are on, and images.</summary>
    public static string Texts()
    {
        StringBuilder sb = new StringBuilder();
        Print(GameObject.Find("Canvas").transform, "Canvas", sb);
        return sb.ToString();
    }

    private static void Print(Transform t, string path, StringBuilder sb)
    {
        // An inactive object is skipped together with everything beneath it.
        if (!t.gameObject.activeInHierarchy)
            return;
        Text text = t.GetComponent<Text>();
        InputField input = t.GetComponent<InputField>();
        Toggle toggle = t.GetComponent<Toggle>();
        // Empty texts are left out, but an input field always prints, so "[]" marks a blank field.
        if (text != null && text.text != "")
            sb.AppendLine(path + ": " + text.text);
        if (input != null)
            sb.AppendLine(path + ": [" + input.text + "]");
        if (toggle != null && toggle.isOn)
            sb.AppendLine(path + ": on");
        if (t.GetComponent<Image>() != null)
            sb.AppendLine(path + ": (image)");
        Transform[] children = Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();
        foreach (Transform child in children)
        {
            // Siblings sharing a name get the [i] index that Find reads back, and a unique name
            // gets no bracket: two children named Row print as Row[0] and Row[1].
            Transform[] named = children.Where(c => c.name == child.name).ToArray();
            Print(child, path + "/" + child.name + (named.Length > 1 ? "[" + Array.IndexOf(named, child) + "]" : ""), sb);
        }
    }
}
