// The host: stands where Unity's player stands. It builds the scenes (Scenes.cs), runs frames of
// 1/30 s and turns typed lines into input, printing what the game prints.
using System;
using System.IO;
using System.Globalization;
using UnityEngine;

public static class Host
{
    const float Frame = 1 / 30f;

    public static void Main(string[] args)
    {
        bool phone = args.Length > 0 && args[0] == "--phone";
        Start(phone);
        int file = phone ? 1 : 0;
        Play(args.Length > file ? File.OpenText(args[file]) : Console.In);
    }

    /// <summary>Builds the managers kept across scenes and opens the Menu, whose scripts have
    /// started when it returns; as the Android phone, or as a desktop player.</summary>
    public static void Start(bool phone)
    {
        Engine.phone = phone;
        Engine.sceneBuilder = Scenes.Build;
        Engine.Build(Scenes.Managers);
        Application.LoadLevel("Menu");
        Engine.Frame(Frame);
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
                if (Engine.phone) Input.acceleration = new Vector3(Number(words[1]), Number(words[2]) - 0.5f, 0);
                else
                {
                    Input.SetAxis("Horizontal", Number(words[1]));
                    Input.SetAxis("Vertical", Number(words[2]));
                }
                break;
            case "key":
                Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Engine.Frame(Frame);
                break;
            case "call":
                Call(rest, words[1], words.Length > 2 ? int.Parse(words[2]) : 0); Engine.Frame(Frame);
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

    /// <summary>Presses the shown UI button that the scene binds to that method (and number).</summary>
    static void Call(string typed, string target, int number)
    {
        Scenes.Bound button = Engine.All<Scenes.Bound>().Find(b =>
            b.target.GetType().Name + "." + b.method == target && (b.argument == null || b.argument == number));
        if (button == null) { Console.WriteLine("no visible button: " + typed); return; }
        button.target.gameObject.SendMessage(button.method, button.argument ?? number);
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
