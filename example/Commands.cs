// The example's typed commands: load, press, hold, release, axis, wait, show, overlay, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Splits on runs of spaces, so " press  Jump" gives the command "press" and the argument
    /// "Jump". arg is null when only the command word is given, and only axis reads a third word.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line does nothing.
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "load": Engine.LoadLevel(arg); break;
            case "press":
                // The button is down for exactly one Engine.Frame and is released before the next
                // command runs, so scripts see a single press. hold and release split the same
                // thing across separate commands.
                Input.SetButton(arg, true);
                Engine.Frame();
                Input.SetButton(arg, false);
                break;
            case "hold": Input.SetButton(arg, true); break;
            case "release": Input.SetButton(arg, false); break;
            // Needs a name and then a value, parsed with the invariant culture so that "0.5" reads
            // the same under any locale. For example, "axis Vertical 1" sets Vertical to 1.
            case "axis": Input.SetAxis(arg, float.Parse(words[2], CultureInfo.InvariantCulture)); break;
            case "wait":
                // Seconds become whole frames by rounding. With a frame time of 0.02, "wait 0.5"
                // runs 25 frames. "wait 0.01" gives 0.5, which Math.Round takes to 0 frames
                // because it rounds halves to even.
                int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Engine.FrameTime);
                // The loop also stops once a frame sets QuitRequested, so a quit during a long
                // wait ends it early.
                for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
                break;
            case "show": Show(arg); break;
            case "overlay": SteamFriends.ActivateGameOverlay("Friends"); break;
            case "quit": Engine.QuitRequested = true; break;
            default: Console.WriteLine("Unknown command: " + words[0]); break;
        }
    }

    // The object at the path (or the scene's roots) and its children, one line each.
    private static void Show(string path)
    {
        if (path == null)
        {
            foreach (GameObject g in Engine.Roots()) Show(g, g.name);
            return;
        }
        // "/Player/HeadSocket" becomes "Player" and "HeadSocket". The split keeps at most two
        // parts, so everything after the root name stays a slash path for Transform.Find.
        string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
        GameObject root = Engine.Roots().FirstOrDefault(g => g.name == parts[0]);
        // A bare root name gives the root's own transform. An unknown root, or a child path that
        // Find cannot resolve, leaves t null.
        Transform t = root == null ? null : parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
        if (t == null) Console.WriteLine("Nothing at " + path);
        else Show(t.gameObject, path.TrimStart('/'));
    }

    private static void Show(GameObject g, string path)
    {
        // Prints one line per object: its path, whether it is active in the hierarchy, its world
        // position and its component details. The recursion below then prints the children
        // depth-first, each with its parent's path as a prefix.
        Console.WriteLine(path + " " + (g.activeInHierarchy ? "active" : "inactive") + " " + g.transform.position + Describe(g));
        for (int i = 0; i < g.transform.childCount; i++)
        {
            GameObject child = g.transform.GetChild(i).gameObject;
            Show(child, path + "/" + child.name);
        }
    }

    private static string Describe(GameObject g)
    {
        string s = "";
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        if (sprite != null) s += " sprite=" + (sprite.sprite == null ? "none" : sprite.sprite.name);
        Renderer renderer = g.GetComponent<Renderer>();
        // SpriteRenderer is itself a Renderer, so sprite objects print both sprite= and colour=.
        if (renderer != null) s += " colour=" + renderer.material.color;
        Text text = g.GetComponent<Text>();
        // Newlines are escaped as \n so that each object stays on a single output line.
        if (text != null) s += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
        Slider slider = g.GetComponent<Slider>();
        if (slider != null) s += " slider=" + slider.value;
        AudioSource audio = g.GetComponent<AudioSource>();
        if (audio != null) s += " clip=" + (audio.clip == null ? "none" : audio.clip.name) + " volume=" + audio.volume.ToString(CultureInfo.InvariantCulture) + (audio.isPlaying ? " playing" : "");
        Rigidbody2D body = g.GetComponent<Rigidbody2D>();
        if (body != null) s += " velocity=" + body.velocity;
        return s;
    }
}
