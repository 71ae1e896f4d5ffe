// Stands in for the iTween tweening library: each tween is an iTween component on the object it
// moves, turns or punches the scale of over time, looping if asked and sending oncomplete at the end.
using System;
using System.Collections;
using UnityEngine;

/// <summary>One tween, run by its own Update; the static calls start tweens as iTween's do.</summary>
public class iTween : MonoBehaviour
{
    /// <summary>Every ease runs linearly here.</summary>
    public enum EaseType { linear, spring }
    public enum LoopType { none, loop, pingPong }

    enum Kind { MoveTo, MoveFrom, MoveAdd, RotateTo, RotateAdd, PunchScale }

    Kind kind;
    Hashtable args;
    LoopType loop;
    float time, delay, elapsed;
    bool local, unscaled, begun, stopped, forward = true;
    /// <summary>The values at the two ends of a pass (for Add, offsets from the start; for PunchScale, to is the bump).</summary>
    Vector3 from, to, last;

    /// <summary>Arguments as key, value pairs; keys match whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveFrom); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveAdd); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateTo); }
    public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateAdd); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale); }

    /// <summary>Ends every tween on the object where it stands.</summary>
    public static void Stop(GameObject target)
    {
        foreach (Component c in target.components.ToArray())
            if (c is iTween t) t.Halt();
    }

    static int Group(Kind k) { return k == Kind.PunchScale ? 2 : k == Kind.RotateTo || k == Kind.RotateAdd ? 1 : 0; }

    /// <summary>A new To or From tween replaces older moves or rotations on the object; Adds stack.</summary>
    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        if (kind == Kind.MoveTo || kind == Kind.MoveFrom || kind == Kind.RotateTo)
            foreach (Component c in target.components.ToArray())
                if (c is iTween old && Group(old.kind) == Group(kind)) old.Halt();
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.time = t.Number("time", 1);
        t.delay = t.Number("delay", 0);
        t.loop = args["looptype"] is LoopType l ? l : LoopType.none;
        t.local = args["islocal"] is true;
        t.unscaled = args["ignoreTimeScale"] is true;
        if (kind == Kind.MoveFrom)
        {
            t.to = t.Read();
            t.from = t.Given(t.to);
            t.Write(t.from);
        }
        if (t.delay <= 0) t.Begin();
    }

    void Halt()
    {
        if (stopped) return;
        stopped = true;
        Destroy(this);
    }

    float Number(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

    /// <summary>The value with the axes the arguments give replaced.</summary>
    Vector3 Given(Vector3 v)
    {
        if (args["position"] is Vector3 p) v = p;
        if (args.ContainsKey("x")) v.x = Number("x", 0);
        if (args.ContainsKey("y")) v.y = Number("y", 0);
        if (args.ContainsKey("z")) v.z = Number("z", 0);
        return v;
    }

    Vector3 Read()
    {
        Transform t = transform;
        if (kind == Kind.PunchScale) return t.localScale;
        if (Group(kind) == 1) return local ? t.localEulerAngles : t.eulerAngles;
        return local ? t.localPosition : t.position;
    }

    void Write(Vector3 v)
    {
        Transform t = transform;
        if (kind == Kind.PunchScale) t.localScale = v;
        else if (Group(kind) == 1) { if (local) t.localEulerAngles = v; else t.eulerAngles = v; }
        else if (local) t.localPosition = v;
        else t.position = v;
    }

    /// <summary>Reads the start value once the delay is over (MoveFrom has already jumped).</summary>
    void Begin()
    {
        begun = true;
        Vector3 now = Read();
        switch (kind)
        {
            case Kind.MoveTo: from = now; to = Given(now); break;
            case Kind.RotateTo:
                // Each angle turns the shorter way round.
                Vector3 goal = Given(now);
                from = now;
                to = now + new Vector3(Turn(now.x, goal.x), Turn(now.y, goal.y), Turn(now.z, goal.z));
                break;
            case Kind.MoveAdd: case Kind.RotateAdd: from = last = Vector3.zero; to = Given(Vector3.zero); break;
            case Kind.PunchScale: from = now; to = Given(Vector3.zero); break;
        }
    }

    static float Turn(float a, float b) { return ((b - a) % 360 + 540) % 360 - 180; }

    /// <summary>The value at p of a pass, exactly the end value at p = 1.</summary>
    Vector3 Value(float p)
    {
        if (kind == Kind.PunchScale) return p >= 1 ? from : from + to * Mathf.Sin(p * Mathf.PI);
        return p >= 1 ? to : from + (to - from) * p;
    }

    /// <summary>Adds move by the change since the last frame, so that several can stack.</summary>
    void Apply(float p)
    {
        Vector3 v = Value(p);
        if (kind == Kind.MoveAdd || kind == Kind.RotateAdd) Write(Read() + (v - last));
        else Write(v);
        last = v;
    }

    void Update()
    {
        if (stopped) return;
        float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!begun)
        {
            delay -= dt;
            if (delay > 0) return;
            Begin();
            dt = -delay;
        }
        elapsed += dt;
        if (elapsed < time) { Apply(forward ? elapsed / time : 1 - elapsed / time); return; }
        // End of a pass: the end value exactly, then the message, then stop or go round again.
        Apply(forward ? 1 : 0);
        if (args["oncomplete"] is string message)
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
        if (loop == LoopType.none) { Halt(); return; }
        elapsed -= time;
        if (loop == LoopType.pingPong) forward = !forward;
        else Apply(0);
    }
}
