// A plain stand-in for the Unity engine: the frame loop, input, time, scene loading and the few assets the scripts name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// What the program that hosts the game calls: Unity's own player loop does this part.
public static class Host
{
    internal static readonly List<GameObject> scene = new();
    internal static readonly List<GameObject> destroyed = new();
    static readonly Dictionary<int, Action> builders = new();
    static readonly List<(MonoBehaviour behaviour, IEnumerator routine, float resumeAt)> routines = new();
    static HashSet<(Collider, Collider)> touching = new();
    static bool inFrame;
    static int? pendingLevel;

    public static void RegisterScene(int buildIndex, Action build) => builders[buildIndex] = build;

    public static void SetInput(IEnumerable<KeyCode> held, IDictionary<string, float> axes)
    {
        Input.held = new HashSet<KeyCode>(held);
        Input.axes = new Dictionary<string, float>(axes);
    }

    // A prefab is kept out of the scene; only its copies take part.
    public static void Prefab(GameObject prefab)
    {
        foreach (var g in Tree(prefab)) scene.Remove(g);
    }

    /// <summary>
    /// Sends OnMouseDown straight to the object's behaviours with no collider or pointer involved,
    /// unlike Unity, where the mouse must be over a collider.
    /// </summary>
    public static void Click(GameObject target)
    {
        Send(target, "OnMouseDown");
    }

    internal static void Load(int buildIndex)
    {
        if (inFrame) { pendingLevel = buildIndex; return; }
        scene.Clear();
        destroyed.Clear();
        routines.Clear();
        touching.Clear();
        Application.loadedLevel = buildIndex;
        builders[buildIndex]();
    }

    public static void Frame()
    {
        inFrame = true;
        Time.frameCount++;
        Time.time = Time.frameCount * Time.deltaTime;
        // As in Unity, the physics step and its triggers come before Update.
        Triggers(Active<BoxCollider>());
        var behaviours = Active<MonoBehaviour>();
        foreach (var behaviour in behaviours) Begin(behaviour);
        foreach (var behaviour in behaviours) Call(behaviour, "Update");
        // Routines keep running after their object is deactivated or destroyed, unlike Unity,
        // which stops them.
        foreach (var due in routines.Where(r => r.resumeAt <= Time.time).ToList())
        {
            routines.Remove(due);
            Resume(due.behaviour, due.routine);
        }
        foreach (var g in destroyed.SelectMany(Tree).ToList())
        {
            scene.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
        }
        destroyed.Clear();
        Input.previous = Input.held;
        inFrame = false;
        if (pendingLevel is int level)
        {
            pendingLevel = null;
            Load(level);
        }
    }

    // OnTriggerEnter reaches both sides on the frame that two boxes begin to overlap.
    static void Triggers(List<BoxCollider> colliders)
    {
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                var (a, b) = (colliders[i], colliders[j]);
                if (!Overlap(a, b)) continue;
                now.Add((a, b));
                if (touching.Contains((a, b))) continue;
                // Any two overlapping boxes get OnTriggerEnter here, unlike Unity, which also
                // needs a trigger collider and a Rigidbody on one side.
                Send(a.gameObject, "OnTriggerEnter", b);
                Send(b.gameObject, "OnTriggerEnter", a);
            }
        touching = now;
    }

    static bool Overlap(BoxCollider a, BoxCollider b)
    {
        var (p, q) = (a.transform.position, b.transform.position);
        return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x
            && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
            && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
    }

    static List<T> Active<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

    static void Send(GameObject target, string message, params object[] args)
    {
        foreach (var behaviour in target.components.OfType<MonoBehaviour>()) Call(behaviour, message, args);
    }

    static IEnumerable<GameObject> Tree(GameObject root) =>
        new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

    // Start runs once before a behaviour's first message; one that returns IEnumerator runs as a coroutine.
    static void Begin(MonoBehaviour behaviour)
    {
        // Awake and OnEnable are never called in this stub, unlike Unity.
        if (behaviour.started) return;
        behaviour.started = true;
        if (Invoke(behaviour, "Start") is IEnumerator routine) Resume(behaviour, routine);
    }

    static void Resume(MonoBehaviour behaviour, IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((behaviour, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime)));
    }

    static void Call(MonoBehaviour behaviour, string message, params object[] args)
    {
        Begin(behaviour);
        Invoke(behaviour, message, args);
    }

    static object Invoke(MonoBehaviour behaviour, string message, params object[] args) =>
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
}

public enum KeyCode { A, D, Q, Space, Mouse0 }

public static class Input
{
    internal static HashSet<KeyCode> held = new(), previous = new();
    internal static Dictionary<string, float> axes = new();

    /// <summary>
    /// An axis never set gives 0 here, unlike Unity, which throws for an axis the Input Manager
    /// does not define.
    /// </summary>
    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
}

// A fixed step a frame.
public static class Time
{
    public static float deltaTime => 0.02f;
    public static float time { get; internal set; }
    public static int frameCount { get; internal set; }
}

public static class Application
{
    public static int loadedLevel { get; internal set; }
    public static void LoadLevel(int index) => Host.Load(index);
}

// A blank placeholder for a clip: it has a length and nothing to play.
public class MovieTexture : Object
{
    public MovieTexture(float duration) => this.duration = duration;
    public float duration { get; }
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute { }
