// Test helper: a fresh run of the game as a new start makes it. The game's assemblies load into a
// load context of their own, so no static state is left from another test; saved keys are copied
// in when a test restarts the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session
{
    sealed class Fresh : AssemblyLoadContext
    {
        public Fresh() : base(true) { }
        protected override Assembly Load(AssemblyName name)
        {
            return name.Name == "Stubs" || name.Name == "Game" || name.Name == "Example"
                ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }

    readonly Assembly[] assemblies;
    public string Output = "";

    /// <summary>Starts the game at Menu; keys are saved first (those of an earlier session, then the given ones).</summary>
    public Session(Session before = null, params (string key, object value)[] keys) : this(false, before, keys) { }

    /// <summary>The same, as the Android phone (the host's --phone) or as a desktop player.</summary>
    public Session(bool phone, Session before, params (string key, object value)[] keys)
    {
        Fresh context = new Fresh();
        assemblies = Array.ConvertAll(new[] { "Example", "Game", "Stubs" }, n => context.LoadFromAssemblyName(new AssemblyName(n)));
        if (before != null) foreach (KeyValuePair<string, object> k in before.Prefs) Prefs[k.Key] = k.Value;
        foreach ((string key, object value) in keys) Prefs[key] = value;
        Capture(() => Method("Host", "Start").Invoke(null, new object[] { phone }));
    }

    Dictionary<string, object> Prefs { get { return (Dictionary<string, object>)Field("UnityEngine.PlayerPrefs", "data").GetValue(null); } }

    Type Type(string name)
    {
        foreach (Assembly a in assemblies) if (a.GetType(name) is Type t) return t;
        throw new ArgumentException(name);
    }

    MethodInfo Method(string type, string name) { return Type(type).GetMethod(name); }
    FieldInfo Field(string type, string name) { return Type(type).GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); }

    void Capture(Action act)
    {
        StringWriter text = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(text);
        try { act(); }
        finally { Console.SetOut(console); Output += text.ToString(); }
    }

    /// <summary>Plays typed lines and returns what they printed.</summary>
    public string Play(string lines)
    {
        int from = Output.Length;
        Capture(() => Method("Host", "Play").Invoke(null, new object[] { new StringReader(lines) }));
        return Output.Substring(from);
    }

    public object Pref(string key) { return Prefs.TryGetValue(key, out object v) ? v : null; }
    public void SetStatic(string type, string name, object value) { Field(type, name).SetValue(null, value); }

    /// <summary>A value along a path of members and indexes that starts at a type, e.g. "GameManager._manager.flightSpeed".</summary>
    public object Get(string path)
    {
        string[] parts = path.Split('.');
        for (int n = parts.Length - 1; n > 0; n--)
            foreach (Assembly a in assemblies)
                if (a.GetType(string.Join(".", parts, 0, n)) is Type t)
                    return Get(t, string.Join(".", parts, n, parts.Length - n));
        throw new ArgumentException(path);
    }

    /// <summary>A value along a path from an object (or from a type's statics).</summary>
    public static object Get(object from, string path)
    {
        foreach (string part in path.Split('.'))
        {
            if (int.TryParse(part, out int i)) { from = ((System.Collections.IList)from)[i]; continue; }
            Type t = from as Type ?? from.GetType();
            object target = from is Type ? null : from;
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
            for (Type k = t; ; k = k.BaseType)
            {
                if (k.GetField(part, flags) is FieldInfo f) { from = f.GetValue(target); break; }
                if (k.GetProperty(part, flags) is PropertyInfo p) { from = p.GetValue(target); break; }
            }
        }
        return from;
    }

    /// <summary>The active object of that name (GameObject.Find).</summary>
    public object Find(string name) { return Method("UnityEngine.GameObject", "Find").Invoke(null, new object[] { name }); }

    /// <summary>How many active objects carry that name.</summary>
    public int Count(string name)
    {
        MethodInfo all = Method("UnityEngine.Engine", "All").MakeGenericMethod(Type("UnityEngine.Transform"));
        int count = 0;
        foreach (object t in (System.Collections.IList)all.Invoke(null, null)) if ((string)Get(t, "name") == name) count++;
        return count;
    }

    /// <summary>The visible texts of the scene, by name, as the host's show prints them.</summary>
    public Dictionary<string, string> Texts()
    {
        Dictionary<string, string> texts = new Dictionary<string, string>();
        foreach (string line in Play("show").Split('\n'))
            if (line.StartsWith("  ") && line.Contains(": ")) texts[line.Substring(2, line.IndexOf(": ") - 2)] = line.Substring(line.IndexOf(": ") + 2).TrimEnd('\r');
        return texts;
    }

    public string Scene { get { return (string)Get("UnityEngine.Application.loadedLevelName"); } }

    /// <summary>A player past the intro and the tutorial, with every level open.</summary>
    public static Session Veteran(params (string key, object value)[] keys) { return Veteran(false, keys); }

    public static Session Veteran(bool phone, params (string key, object value)[] keys)
    {
        List<(string, object)> all = new List<(string, object)> { ("UnlockedLevels", 25), ("TutorialShown", "true"), ("Is_NewGame", "false") };
        all.AddRange(keys);
        return new Session(phone, new Session(), all.ToArray());
    }

    /// <summary>The lines that go from the menu into level n with flight 1.</summary>
    public static string ToLevel(int n)
    {
        string pages = n > 20 ? "click nextLev\nclick nextLev\n" : n > 10 ? "click nextLev\n" : "";
        return "wait 2\nclick menu start\nwait 1\nclick Play\nwait 1\n" + pages + "wait 1\nclick Level" + n.ToString("00") + "\nclick Accept\nwait 2\n";
    }
}
