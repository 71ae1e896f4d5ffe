// The host: stands where Unity's player stands. It builds the scenes (Scenes.cs), runs frames of
// 1/30 s and turns typed lines into input, printing what the game prints.
using System;
using System.IO;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
    const float Frame = 1 / 30f;

    public static void Main(string[] args)
    {
        Start();
        Play(args.Length > 0 ? File.OpenText(args[0]) : Console.In);
    }

    /// <summary>Builds the managers kept across scenes and opens the Menu.</summary>
    public static void Start()
    {
        Engine.sceneBuilder = Scenes.Build;
        Engine.Build(Scenes.Managers);
        Application.LoadLevel("Menu");
        Engine.Frame(Frame);
    }

    /// <summary>Plays the typed lines until they end or the game quits.</summary>
    public static void Play(TextReader input)
    {
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            if (!Command(line.Trim())) break;
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static bool Command(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                if (!Point(rest, 0.5f, out Vector3 at)) break;
                Input.SetMouse(at, true); Engine.Frame(Frame);
                Input.SetMouse(at, false); Engine.Frame(Frame);
                break;
            case "press":
                string name = rest.Substring(0, rest.LastIndexOf(' '));
                if (Point(name, Number(words[words.Length - 1]), out Vector3 held)) { Input.SetMouse(held, true); Engine.Frame(Frame); }
                break;
            case "release":
                Input.SetMouse(Input.mousePosition, false); Engine.Frame(Frame);
                break;
            case "axis":
                Input.SetAxis("Horizontal", Number(words[1]));
                Input.SetAxis("Vertical", Number(words[2]));
                break;
            case "key":
                Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Engine.Frame(Frame);
                break;
            case "call":
                Call(words[1], words.Length > 2 ? words[2] : null); Engine.Frame(Frame);
                break;
            case "wait":
                for (int i = (int)Math.Round(Number(words[1]) / Frame); i > 0 && !Engine.quit; i--) Engine.Frame(Frame);
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    /// <summary>A point on the visible GUI element of that name, at a height from 0 (bottom) to 1 (top).</summary>
    static bool Point(string name, float height, out Vector3 at)
    {
        foreach (GUITexture t in Engine.All<GUITexture>())
        {
            Rect r = t.GetScreenRect();
            at = new Vector3(r.x + r.width / 2, r.y + Math.Min(height * r.height, r.height - 1), 0);
            if (t.name == name && t.enabled && at.x >= 0 && at.x < Screen.width && at.y >= 0 && at.y < Screen.height) return true;
        }
        Console.WriteLine("no visible button: " + name);
        at = Vector3.zero;
        return false;
    }

    /// <summary>A button that the scene binds to a public method of a script.</summary>
    static void Call(string target, string argument)
    {
        string[] parts = target.Split('.');
        Type type = typeof(GameManager).Assembly.GetType(parts[0]);
        MethodInfo method = type == null ? null : type.GetMethod(parts[1]);
        object script = type == null ? null : Engine.All<Component>().Find(c => type.IsInstanceOfType(c));
        if (method == null || script == null) { Console.WriteLine("nothing to call: " + target); return; }
        method.Invoke(script, argument == null ? null : new object[] { int.Parse(argument) });
    }

    static bool OnScreen(Transform t)
    {
        Vector3 p = t.position;
        return p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1;
    }

    /// <summary>The scene's name and every visible text.</summary>
    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        foreach (GUIText t in Engine.All<GUIText>())
            if (t.enabled && t.text.Length > 0 && OnScreen(t.transform)) Console.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " "));
        foreach (UnityEngine.UI.Text t in Engine.All<UnityEngine.UI.Text>())
            if (t.enabled && t.text.Length > 0) Console.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " "));
    }
}
