// Stand-in for the Unity engine, which is not on these machines: only the members that src/ calls,
// plus a frame loop for a host (Engine.Frame). It renders nothing; colliders are boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
#pragma warning disable CS0660, CS0661

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool dead, kept;
    internal virtual bool Live => !dead;
    /// <summary>
    /// Destroy takes effect at once here. On a component it changes nothing, since a component's
    /// liveness follows its game object. Unity delays destruction until after the current Update
    /// loop, and it removes a destroyed component.
    /// </summary>
    public static void Destroy(Object o) => o.dead = true;
    public static void DontDestroyOnLoad(Object o) => o.kept = true;
    // A destroyed object equals null, as in the engine.
    public static bool operator ==(Object a, Object b) => a is null || !a.Live ? b is null || !b.Live : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag = "Untagged";
    public Transform transform;
    public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; all.Add(this); }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Here any tag may be asked for, and one that no live object has gives null. Unity throws for
    /// a tag not defined in its tag settings.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(o => o.Live && o.tag == tag);
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        (c as MonoBehaviour)?.Call("Awake");
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal override bool Live => gameObject.Live;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component
{
    internal List<IEnumerator> routines = new();
    internal bool started;
    internal void Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    public static void print(object message) => Console.WriteLine(message);
    public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
}

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1);
    public void Translate(Vector3 translation) => position += translation;
}

public record struct Vector2(float x, float y)
{
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public Vector3 normalized { get { float m = MathF.Sqrt(x * x + y * y + z * z); return m > 1e-5f ? new(x / m, y / m, z / m) : new(); } }
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float InverseLerp(float a, float b, float value) => a == b ? 0 : Math.Clamp((value - a) / (b - a), 0, 1);
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    /// <summary>
    /// An axis not in the table gives 0 here, while Unity throws for an axis not set up in its
    /// input settings.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
}

/// <summary>
/// deltaTime is a plain settable field here; in Unity it is read-only.
/// </summary>
public static class Time { public static float deltaTime; }

public static class Application
{
    public static bool hasQuit;
    public static void Quit() => hasQuit = true;
}

public class Animator : Component
{
    public Dictionary<string, object> values = new();
    public void SetFloat(string name, float value) => values[name] = value;
    public void SetBool(string name, bool value) => values[name] = value;
}

public class SpriteRenderer : Component { public bool flipX; }

public class Collider2D : Component
{
    public bool isTrigger;
    public Vector2 size = new(1, 1);
    internal HashSet<Collider2D> inside = new();
    // Overlap with a box of that centre and size; touching edges do not count.
    internal bool Overlaps(Vector2 centre, Vector2 extent)
    {
        Vector2 p = transform.position;
        return Math.Abs(p.x - centre.x) * 2 < size.x + extent.x && Math.Abs(p.y - centre.y) * 2 < size.y + extent.y;
    }
}

public static class Physics2D
{
    internal static IEnumerable<Collider2D> Live => GameObject.all.Where(o => o.Live).SelectMany(o => o.components.OfType<Collider2D>());
    public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB) =>
        Live.Where(c => c.Overlaps((pointA + pointB) * 0.5f, new(Math.Abs(pointA.x - pointB.x), Math.Abs(pointA.y - pointB.y)))).ToArray();
    public static Collider2D OverlapPoint(Vector2 point) => Live.FirstOrDefault(c => c.Overlaps(point, default));
}

public class AsyncOperation { public bool isDone; }

public static class Engine
{
    // Start, Update, coroutines, trigger entries, then a pending scene load.
    public static void Frame()
    {
        var behaviours = GameObject.all.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var b in behaviours.Where(b => b.Live && !b.started)) { b.started = true; b.Call("Start"); }
        foreach (var b in behaviours.Where(b => b.Live)) b.Call("Update");
        foreach (var b in behaviours) b.routines.RemoveAll(r => !b.Live || !r.MoveNext());
        var colliders = Physics2D.Live.ToList();
        foreach (var t in colliders.Where(c => c.isTrigger))
        {
            var now = colliders.Where(c => c.gameObject != t.gameObject && t.Overlaps(c.transform.position, c.size)).ToHashSet();
            foreach (var c in now.Except(t.inside))
                foreach (var b in t.gameObject.components.OfType<MonoBehaviour>()) b.Call("OnTriggerEnter2D", c);
            t.inside = now;
        }
        SceneManager.Finish();
    }
}
