// A stand-in for the Unity engine, which can't be had here: the members that the scripts in src/ call,
// and the frame step that the host in example/ drives. It has no renderer and no sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    // The copy is in play at the given position, with copies of the original's components.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        foreach (var component in original.components.Skip(1))
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        copy.transform.position = position;
        return copy;
    }

    public static void Destroy(Object obj)
    {
        ((GameObject)obj).activeSelf = false;
        Engine.objects.Remove((GameObject)obj);
    }
}

public class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    // Both find active objects only.
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public void Translate(Vector3 translation) => position += translation;
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

    // Calls a message by name, as the engine does; an exception is written out and the frame goes on.
    internal void Send(string message, params object[] args)
    {
        var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null || !gameObject.activeSelf)
            return;
        try
        {
            method.Invoke(this, args);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
    }
}

// Runs the scene: the host loads one and calls Frame with each frame's seconds.
public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<(MonoBehaviour script, string method, float at)> invokes = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    // The scene's objects go, and the scene registered under that name is built and started.
    public static void Load(string scene)
    {
        objects.Clear();
        invokes.Clear();
        touching.Clear();
        SceneManager.next = null;
        SceneManager.activeScene = scene;
        SceneManager.scenes[scene]();
        Scripts().ForEach(Begin);
    }

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var script in Scripts())
        {
            Begin(script);
            if (script.gameObject == Input.dragging)
                script.Send("OnMouseDrag");
            script.Send("Update");
        }
        foreach (var due in invokes.Where(i => i.at <= Time.time).ToList())
        {
            invokes.Remove(due);
            due.script.Send(due.method);
        }
        // As in the engine, physics takes no step while time is stopped.
        if (Time.deltaTime > 0)
            Physics();
        if (SceneManager.next != null)
            Load(SceneManager.next);
    }

    static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static void Begin(MonoBehaviour script)
    {
        if (!script.started)
        {
            script.started = true;
            script.Send("Start");
        }
    }

    // Bodies fall under gravity; two boxes that start to overlap tell each other's scripts.
    static void Physics()
    {
        foreach (var body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
        {
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.position += body.velocity * Time.deltaTime;
        }
        var colliders = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        var now = new HashSet<(Collider2D, Collider2D)>();
        foreach (var a in colliders)
            foreach (var b in colliders)
                if (a != b && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    foreach (var script in a.gameObject.components.OfType<MonoBehaviour>())
                        script.Send("OnTriggerEnter2D", b);
        touching = now;
    }

    static bool Overlap(Collider2D a, Collider2D b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
    }
}

public class Collider2D : Component
{
    public Vector2 size;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class AudioSource : Component
{
    // There is no sound device: playing writes the sound's name.
    public void Play() => Console.WriteLine(gameObject.name);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}

public struct Quaternion { public static Quaternion identity; }

public static class Time
{
    public static float deltaTime;
    public static float timeScale = 1;
    internal static float time;
}

public enum KeyCode { A, B, D, G, P, LeftArrow, RightArrow }

// The host sets the keys held, the keys that went down and the pointer for each frame.
public static class Input
{
    public static HashSet<KeyCode> keys = new();
    public static HashSet<KeyCode> keysDown = new();
    public static Vector3 mousePosition;
    public static GameObject dragging;
    public static bool GetKey(KeyCode key) => keys.Contains(key);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public class Camera
{
    public static Camera main = new();

    // Orthographic, 5 units above and below (0, 0), on a 1920×1080 screen: 108 pixels a unit.
    public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3((position.x - 960) / 108, (position.y - 540) / 108, position.z);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// Ints kept as key=value lines in a plain text file, so they survive a restart; written on a change.
public static class PlayerPrefs
{
    public static string path = "PlayerPrefs.txt";

    static Dictionary<string, int> Load() => File.Exists(path)
        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new();

    public static bool HasKey(string key) => Load().ContainsKey(key);

    public static int GetInt(string key) => Load().GetValueOrDefault(key);

    public static void SetInt(string key, int value)
    {
        var prefs = Load();
        if (prefs.TryGetValue(key, out var old) && old == value)
            return;
        prefs[key] = value;
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    public static bool hasQuit;
    public static void Quit() => hasQuit = true;
}

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute { }
