// The start: loads build scene 0, then reads one command a line from standard input, runs it as
// the next frame's input and prints what was logged and what is on the screen.
// Arguments: [WIDTH HEIGHT] [PLAYERPREFS_FILE], by default 1280 720 playerprefs.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        int width = 1280, height = 720, next = 0;
        // The size is taken only when both of the first two arguments parse as integers; the prefs
        // file is then the third argument, otherwise the first. For example, "800 600 p.json"
        // gives 800x600 with p.json, while "p.json" alone keeps 1280x720 and uses p.json.
        if (args.Length >= 2 && int.TryParse(args[0], out int w) && int.TryParse(args[1], out int h)) { width = w; height = h; next = 2; }
        if (args.Length > next) Host.PrefsFile = args[next];
        // Start loads scene 0 at once, and the Step after it runs the first frame, so the scripts'
        // Start methods have run before the screen is first printed.
        Host.Start(Scenes.Build, Scenes.Load, width, height);
        Step();
        Show();
        string line;
        // Reading stops at end of input, at a quit line, or once the game has set QuitRequested.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Trim() == "" || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // quit is echoed but never run, and the screen is not printed again.
            if (line.Trim() == "quit") break;
            Run(line);
            Show();
        }
    }

    /// <summary>
    /// The first word is the command and the trimmed rest is its argument; each case sets input for
    /// the scene or acts on it directly.
    /// </summary>
    static void Run(string line)
    {
        string[] parts = line.TrimStart().Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        switch (parts[0])
        {
            case "click": Click(arg); break;
            case "toggle":
                Toggle toggle = Find<Toggle>(arg);
                if (toggle != null) toggle.isOn = !toggle.isOn;
                break;
            case "type":
                // A null name makes Find accept any object, so this fills the first InputField
                // found with the untrimmed text after the command.
                InputField field = Find<InputField>(null);
                if (field != null) field.text = parts.Length > 1 ? parts[1] : "";
                break;
            case "tap":
                // tap left hits a quarter of the width and any other argument three quarters, both
                // at mid-height; at 1280x720 these are (320, 360) and (960, 360).
                float x = arg == "left" ? Screen.width / 4f : Screen.width * 3 / 4f;
                Host.Touch(new Touch { phase = TouchPhase.Ended, tapCount = 1, position = new Vector2(x, centre.y) });
                break;
            case "swipe":
                // swipe expects two numbers, dx and dy. It spreads Began, Moved and Ended over
                // three frames, from the screen centre to centre plus delta, and the closing Step
                // below adds a fourth frame with no touch.
                string[] d = arg.Split(' ');
                Vector2 delta = new Vector2(Number(d[0]), Number(d[1]));
                Vector2 end = new Vector2(centre.x + delta.x, centre.y + delta.y);
                Host.Touch(new Touch { phase = TouchPhase.Began, tapCount = 1, position = centre });
                Step();
                Host.Touch(new Touch { phase = TouchPhase.Moved, tapCount = 1, position = end, deltaPosition = delta });
                Step();
                Host.Touch(new Touch { phase = TouchPhase.Ended, tapCount = 1, position = end });
                Step();
                break;
            case "tilt": Host.Tilt(Number(arg)); break;
            case "key":
                if (arg == "escape") Host.KeyUp(KeyCode.Escape);
                break;
            case "button": Host.ButtonDown(arg); break;
            case "wait":
                // Seconds become frames, but one fewer run here because the closing Step runs the
                // last. For example, wait 1 rounds to 50 frames, so 49 run here; a wait that
                // rounds to one frame or less adds none here.
                for (int i = (int)Math.Round(Number(arg) / Host.FrameTime); i > 1; i--) Step();
                break;
            case "scene":
                // Only names listed in Scenes.Build load, at once through LoadNow rather than
                // through the game's own scene requests.
                if (Array.IndexOf(Scenes.Build, arg) >= 0) Host.LoadNow(arg);
                else Console.WriteLine("no scene " + arg + " in the build");
                break;
            case "show": break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
        // Every command, including show and unknown ones, ends with one more Step, so the screen
        // that is printed next reflects a frame that has run.
        Step();
    }

    // One frame; when it loads a scene, one more so that the new scene has started.
    static void Step()
    {
        if (Host.Frame()) Host.Frame();
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" reads the same on any locale; text that is not a number
    /// throws FormatException.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Buttons come first: an enabled Button whose object name or child label matches has its
    /// onClick invoked directly. Failing that, an object with that name and a BoxCollider gets a
    /// mouse release at the collider's centre, which the scripts see on the next frame.
    /// </summary>
    static void Click(string name)
    {
        foreach (GameObject go in Host.Objects)
        {
            Button button = go.GetComponent<Button>();
            if (button != null && button.enabled && (go.name == name || Label(go) == name)) { button.onClick.Invoke(); return; }
        }
        foreach (GameObject go in Host.Objects)
        {
            BoxCollider box = go.GetComponent<BoxCollider>();
            if (box != null && go.name == name) { Host.MouseUp(go.transform.position + box.center); return; }
        }
        Console.WriteLine("nothing to click named " + name);
    }

    /// <summary>
    /// Returns the T on the first active object, in creation order, that has that name and a T.
    /// </summary>
    static T Find<T>(string name) where T : Component
    {
        foreach (GameObject go in Host.Objects)
            if ((name == null || go.name == name) && go.GetComponent<T>() != null) return go.GetComponent<T>();
        Console.WriteLine("no " + typeof(T).Name + " " + name);
        return null;
    }

    /// <summary>
    /// Only direct children are searched; gives null when none of them has a Text.
    /// </summary>
    static string Label(GameObject go)
    {
        foreach (Transform child in go.transform)
        {
            Text t = child.GetComponent<Text>();
            if (t != null) return t.text;
        }
        return null;
    }

    /// <summary>
    /// Prints and clears the lines logged since the last call, folding repeats, then lists the
    /// visible parts of each active object.
    /// </summary>
    static void Show()
    {
        string last = null;
        int repeats = 0;
        foreach (string line in Host.Lines)
        {
            // Only consecutive repeats fold: A, A, B, A prints "A (x2)", "B", "A".
            if (line == last) { repeats++; continue; }
            Flush(last, repeats);
            last = line;
            repeats = 1;
        }
        Flush(last, repeats);
        Host.Lines.Clear();
        if (Host.QuitRequested) { Console.WriteLine("(the game has quit)"); return; }
        Console.WriteLine("[" + Host.Scene + "]");
        foreach (GameObject go in Host.Objects)
        {
            List<string> shown = new List<string>();
            Text text = go.GetComponent<Text>();
            Transform parent = go.transform.parent;
            // A Text that is a button's child is left out here because the button's own entry
            // shows it as its label.
            if (text != null && text.enabled && (parent == null || parent.GetComponent<Button>() == null)) shown.Add("text \"" + Escape(text.text) + "\"");
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (mesh != null) shown.Add("text \"" + Escape(mesh.text) + "\"");
            Image image = go.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite != null) shown.Add("sprite " + image.sprite.name);
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled && sprite.sprite != null) shown.Add("sprite " + (sprite.sprite.name == "" ? "(blank)" : sprite.sprite.name));
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null) shown.Add(toggle.isOn ? "toggle on" : "toggle off");
            if (go.GetComponent<Button>() != null) shown.Add("button \"" + Escape(Label(go)) + "\"");
            Camera camera = go.GetComponent<Camera>();
            if (camera != null && camera.enabled) shown.Add("camera " + camera.backgroundColor + " rect " + camera.rect);
            if (shown.Count > 0) Console.WriteLine("  " + go.name + ": " + string.Join(", ", shown));
        }
    }

    /// <summary>
    /// A null line means nothing is pending yet, so an empty log prints nothing.
    /// </summary>
    static void Flush(string line, int repeats)
    {
        if (line != null) Console.WriteLine(repeats > 1 ? line + " (x" + repeats + ")" : line);
    }

    static string Escape(string s) { return s == null ? "" : s.Replace("\n", "\\n"); }
}
