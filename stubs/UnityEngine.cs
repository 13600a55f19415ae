// Stand-in for the Unity engine: the types the mod's scripts use, with a clock that the host moves on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    private bool destroyed;

    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

    /// <summary>
    /// Unity defers destruction until the end of the frame; here the object turns false at once and
    /// drops out of Find.
    /// </summary>
    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        GameObject.live.Remove(obj as GameObject);
    }

    /// <summary>
    /// Unity clones the original with its components and applies the rotation; here a new empty
    /// object gets only the name plus (Clone) and the position.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new GameObject(original.name + "(Clone)") { transform = { localPosition = position } };

    internal void Call(string methodName) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class GameObject : Object
{
    internal static readonly List<GameObject> live = new();
    internal readonly List<Component> components = new();
    public readonly Transform transform;

    public GameObject(string name = null)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        live.Add(this);
    }

    public static GameObject Find(string name) => live.Find(go => go.name == name);

    /// <summary>
    /// Unity runs Awake inside AddComponent; here nothing runs until SendMessage("Awake") is
    /// called.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // How the host wakes the components once their fields are set.
    public void SendMessage(string methodName) => components.ForEach(c => c.Call(methodName));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponentInParent<T>() where T : Component =>
        gameObject.components.OfType<T>().FirstOrDefault() ?? transform.parent?.GetComponentInParent<T>();
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, localEulerAngles;
    // Spawned objects stay at the root.
    public Vector3 position => localPosition;
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Time.pending.Add((Time.time + time, () => Call(methodName)));
}

public static class Time
{
    internal static readonly List<(float due, Action call)> pending = new();
    public static float time { get; private set; }

    // The host moves the clock on; what was invoked for then runs.
    public static void Advance(float seconds)
    {
        time += seconds;
        foreach (var invoke in pending.Where(p => p.due <= time).ToList())
        {
            pending.Remove(invoke);
            invoke.call();
        }
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Max(0f, Math.Min(1f, t));
    public static float InverseLerp(float a, float b, float value) => a == b ? 0f : Lerp(0f, 1f, (value - a) / (b - a));
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Component
{
    private float endsAt;
    public AudioClip clip;
    public bool isPlaying => Time.time < endsAt;

    public void Play() => endsAt = Time.time + clip.length;
    public void Stop() => endsAt = Time.time;
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}
