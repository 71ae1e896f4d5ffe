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
    public Session(Session before = null, params (string key, object value)[] keys)
    {
        Fresh context = new Fresh();
        assemblies = Array.ConvertAll(new[] { "Example", "Game", "Stubs" }, n => context.LoadFromAssemblyName(new AssemblyName(n)));
        if (before != null) foreach (KeyValuePair<string, object> k in before.Prefs) Prefs[k.Key] = k.Value;
        foreach ((string key, object value) in keys) Prefs[key] = value;
        Capture(() => Method("Host", "Start").Invoke(null, null));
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
    public object Static(string type, string name) { return Field(type, name).GetValue(null); }
    public void SetStatic(string type, string name, object value) { Field(type, name).SetValue(null, value); }

    /// <summary>The visible texts of the scene, by name, as the host's show prints them.</summary>
    public Dictionary<string, string> Texts()
    {
        Dictionary<string, string> texts = new Dictionary<string, string>();
        foreach (string line in Play("show").Split('\n'))
            if (line.StartsWith("  ") && line.Contains(": ")) texts[line.Substring(2, line.IndexOf(": ") - 2)] = line.Substring(line.IndexOf(": ") + 2).TrimEnd('\r');
        return texts;
    }

    public string Scene { get { return (string)Static("UnityEngine.Application", "loadedLevelName"); } }
}
