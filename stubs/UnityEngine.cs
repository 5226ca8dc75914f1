// Stand-in for the Unity engine: what the game's scripts and the example host call; no renderer, physics or sound.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// With t of 0 the object leaves the live list at once, while Unity delays destruction to the
    /// end of the frame; only GameObjects are taken here.
    /// </summary>
    public static void Destroy(GameObject obj, float t = 0f) => Engine.Resume(null, Remove(obj, t));
    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

    static IEnumerator Remove(GameObject obj, float t)
    {
        if (t > 0f) yield return new WaitForSeconds(t);
        GameObject.live.Remove(obj);
    }

    // A prefab is an inactive object; its copy is active, with its scripts started afresh.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        // The copy keeps the original's exact name, where Unity appends (Clone), and is active
        // even when the original is not, where Unity keeps the original's active state.
        GameObject source = original as GameObject ?? (original as Component).gameObject, copy = new GameObject(source.name) { tag = source.tag };
        foreach (Component c in source.components.Skip(1)) copy.Attach((Component)c.MemberwiseClone());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return (T)(original is Component k ? copy.components[source.components.IndexOf(k)] : (Object)copy);
    }
}

public class GameObject : Object
{
    public static readonly List<GameObject> live = new();
    public string name, tag = "Untagged";
    internal readonly List<Component> components = new();
    internal bool kept;

    public GameObject(string name) { this.name = name; AddComponent<Transform>(); live.Add(this); }
    public bool activeSelf { get; private set; } = true;
    public Transform transform => (Transform)components[0];
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => live.Find(g => g.activeSelf && g.name == name);
    public static GameObject[] FindGameObjectsWithTag(string tag) => live.FindAll(g => g.activeSelf && g.tag == tag).ToArray();

    // How the host sends input and physics events.
    public void SendMessage(string methodName, object value = null) => components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Call(methodName, value));

    internal Component Attach(Component c) { c.gameObject = this; components.Add(c); return c; }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1f, 1f, 1f);
    public Quaternion rotation;
    public void Translate(Vector3 translation) => position += translation;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

    internal void Call(string method, object value)
    {
        MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
    }
}

// The host calls Frame once a frame: Awake and Start, Update, then due coroutines.
public static class Engine
{
    static float time;
    static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new();
    static readonly HashSet<MonoBehaviour> started = new();

    static bool Alive(MonoBehaviour script) => script == null || script.gameObject.activeSelf && GameObject.live.Contains(script.gameObject);

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        // Only WaitForSeconds yields are handled; yield return null, which waits one frame in
        // Unity, throws here.
        if (routine.MoveNext()) waiting.Add((owner, routine, time + ((WaitForSeconds)routine.Current).seconds));
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        List<MonoBehaviour> scripts = GameObject.live.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        // Awake and Start run together on an object's first active frame, where Unity calls Awake
        // as soon as an object is created or activated.
        List<MonoBehaviour> fresh = scripts.Where(started.Add).ToList();
        foreach (string step in new[] { "Awake", "Start" })
            foreach (MonoBehaviour script in fresh.Where(Alive)) script.Call(step, null);
        foreach (MonoBehaviour script in scripts.Where(Alive)) script.Call("Update", null);
        foreach (var w in waiting.Where(w => w.due <= time).ToList())
            if (waiting.Remove(w) && Alive(w.owner)) Resume(w.owner, w.routine);
    }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
        float distance = System.MathF.Sqrt(dx * dx + dy * dy + dz * dz), k = maxDistanceDelta / distance;
        return distance <= maxDistanceDelta ? target : new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
    }
}

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards(current, target, maxDistanceDelta);
}

public struct Quaternion
{
    public static readonly Quaternion identity;
}

public static class Random
{
    static readonly System.Random source = new();
    public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
}

public record WaitForSeconds(float seconds);

public class SerializeField : System.Attribute { }

public class GUIStyle { }

public record Collision2D(GameObject gameObject);

// Kept for the run only.
public static class PlayerPrefs
{
    static readonly Dictionary<string, object> prefs = new();
    public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
    public static void SetString(string key, string value) => prefs[key] = value;
    public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;
    public static void SetInt(string key, int value) => prefs[key] = value;
}

public static class Application
{
    public static string openedURL { get; private set; }
    public static readonly string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-data")).FullName;

    public static void OpenURL(string url) => System.Console.WriteLine("open " + (openedURL = url));
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public static class Input
{
    public static Vector3 mousePosition;
}

// An orthographic camera of size 5 over a screen of pixelWidth by pixelHeight.
public class Camera : Component
{
    public int pixelWidth = 720, pixelHeight = 1280;
    /// <summary>
    /// Takes the first object with a Camera, ignoring tags; Unity's Camera.main needs the
    /// MainCamera tag.
    /// </summary>
    public static Camera main => GameObject.live.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - pixelWidth / 2f) * 10f / pixelHeight, (p.y - pixelHeight / 2f) * 10f / pixelHeight, p.z);
}
