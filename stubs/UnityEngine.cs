// Stand-in for the Unity engine: only the members the scripts call, and Engine, which the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static Action[] scenes;
    public static bool quit;
    internal static bool building;
    internal static int sceneToLoad = -1;
    internal static List<GameObject> objects = new();
    static List<(IEnumerator routine, float due)> _routines = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        if (sceneToLoad >= 0)
        {
            objects.Clear();
            _routines.Clear();
            building = true;
            scenes[sceneToLoad]();
            building = false;
            sceneToLoad = -1;
        }

        foreach (MonoBehaviour behaviour in objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
        {
            if (!behaviour.started)
                behaviour.Receive("Start", null);
            behaviour.started = true;
            behaviour.Receive("Update", null);
        }
        foreach (var entry in _routines.ToList())
            if (entry.due < Time.time && _routines.Remove(entry))
                Step(entry.routine);
        Input.pressed = null;
    }

    // Runs a coroutine up to its next yield.
    internal static void Step(IEnumerator routine)
    {
        if (routine.MoveNext())
            _routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
    }
}

public class GameObject
{
    public string name;
    public Transform transform;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        transform = AddComponent<RectTransform>();
    }

    public void SetActive(bool value)
    {
        if (value != activeSelf && !Engine.building)
            Console.WriteLine(name + (value ? " shown" : " hidden"));
        activeSelf = value;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        component.Receive("Awake", null);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        if (components.ToList().Count(c => c.Receive(methodName, value)) == 0)
            Console.WriteLine("SendMessage " + methodName + " has no receiver!");
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeSelf);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

    internal bool Receive(string methodName, object value)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (method == null)
            return false;
        if (method.Invoke(this, method.GetParameters().Length > 0 ? new[] { value } : null) is IEnumerator routine)
            Engine.Step(routine);
        return true;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Vector3 position { get => localPosition; set => localPosition = value; }
    public Quaternion rotation;
}

public class RectTransform : Transform { }

public class Camera : Behaviour
{
    public static Camera main;
    void Awake() => main = this;
}

public class Canvas : Behaviour { }

public class AudioClip
{
    public string name;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public void Play() => Console.WriteLine("sound: " + clip.name);
}

public struct Vector2
{
    public float x, y;
}

public struct Vector3
{
    public float x, y, z;
    public static Vector3 zero => new Vector3();
}

public struct Quaternion { }

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
    static System.Random _random = new System.Random();
    public static int Range(int minInclusive, int maxExclusive) => _random.Next(minInclusive, maxExclusive);
    public static float value => (float)_random.NextDouble();
}

public static class Time
{
    public static float deltaTime, time;
}

public enum KeyCode { Escape }

public static class Input
{
    internal static KeyCode? pressed;
    public static bool GetKeyDown(KeyCode key) => pressed == key;
}

public static class QualitySettings
{
    public static int vSyncCount;
}

public static class Application
{
    public static int targetFrameRate;

    public static void Quit()
    {
        Console.WriteLine("quit");
        Engine.quit = true;
    }
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class RectTransformUtility
{
    public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
    {
        worldPoint = new Vector3 { x = screenPoint.x, y = screenPoint.y };
        return true;
    }
}

// Kept in a file, so that they last between runs as on a phone.
public static class PlayerPrefs
{
    const string _path = "PlayerPrefs.txt";
    static Dictionary<string, string> _values = File.Exists(_path) ? File.ReadAllLines(_path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new();

    public static bool HasKey(string key) => _values.ContainsKey(key);
    public static int GetInt(string key) => int.Parse(GetString(key, "0"), CultureInfo.InvariantCulture);
    public static float GetFloat(string key) => float.Parse(GetString(key, "0"), CultureInfo.InvariantCulture);
    public static string GetString(string key, string defaultValue = "") => _values.TryGetValue(key, out string value) ? value : defaultValue;
    public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
    public static void SetFloat(string key, float value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

    public static void SetString(string key, string value)
    {
        _values[key] = value;
        Save();
    }

    public static void DeleteAll()
    {
        _values.Clear();
        Save();
    }

    static void Save() => File.WriteAllLines(_path, _values.Select(p => p.Key + "\t" + p.Value));
}
