// Stand-in for Unity, from what the scripts call: a 2D scene without rendering, run by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public enum KeyCode { Space }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    /// <summary>
    /// A zero vector gives NaN components here, unlike Unity, which sets it to zero.
    /// </summary>
    public void Normalize() => this *= 1 / magnitude;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d) => (b - a).magnitude <= d ? b : a + (b - a) * (d / (b - a).magnitude);
}

// A rotation as its z angle in degrees.
public record struct Quaternion(float z)
{
    public static Quaternion identity => default;
    /// <summary>
    /// x and y are dropped, unlike Unity, whose Euler builds a full rotation from all three angles.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new(z);
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static float Min(float a, float b) => MathF.Min(a, b);
}

public static class Time { public static float deltaTime, unscaledDeltaTime, timeScale = 1; }

public static class Input
{
    public static bool space;
    public static float horizontal;
    /// <summary>
    /// The key is ignored, and this stays true on every step that Input.space is set, unlike Unity,
    /// which reports only the frame the key went down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => space;
    public static float GetAxis(string axisName) => horizontal;
}

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public record WaitForSeconds(float seconds);

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        var copy = original.recipe();
        (copy.transform.parent, copy.transform.position, copy.transform.rotation) = (parent, position, rotation);
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) => Engine.After(t, () => Engine.all.RemoveAll(c => c.transform.Up().Contains(obj.transform)));
}

public class GameObject : Object
{
    public Transform transform;
    public bool activeSelf = true;
    public Func<GameObject> recipe; // a prefab's: it makes each copy

    public GameObject(string name) => (this.name, transform) = (name, new Transform { gameObject = this });

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        Engine.all.Add(component);
        component.Send("Awake");
        Engine.After(0, () => component.Send("Start"));
        return component;
    }

    public T GetComponent<T>() => Engine.all.Where(c => c.gameObject == this).OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public new string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Send(string message, params object[] args) => GetType().GetMethod(message, Instance | Public | NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
    public Vector3 localPosition, localScale = new(1, 1, 1);
    public Quaternion rotation;
    public Transform parent;

    /// <summary>
    /// Only parent positions add up here, whereas Unity also applies the parents' rotation and
    /// scale.
    /// </summary>
    public Vector3 position { get => localPosition + (parent?.position ?? default); set => localPosition = value - (parent?.position ?? default); }
    public Vector3 up => new(-MathF.Sin(rotation.z / Mathf.Rad2Deg), MathF.Cos(rotation.z / Mathf.Rad2Deg), 0);
    public Transform GetChild(int index) => Engine.all.Select(c => c.transform).Where(t => t.parent == this).Distinct().ElementAt(index);
    public void Rotate(Vector3 eulers) => rotation = new(rotation.z + eulers.z);
    public IEnumerable<Transform> Up() => parent == null ? new[] { this } : parent.Up().Append(this);
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.After(time, () => Send(methodName));

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.After(((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
        }
    }
}

public class Rigidbody2D : Component
{
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity += force * 0.02f; // for one physics step, on a mass of 1
    /// <summary>
    /// No gravity acts here, unlike Unity, where a Rigidbody2D has a default gravity scale of 1.
    /// </summary>
    void Update() => transform.position += velocity * Time.deltaTime;
}

public class Collider2D : Component { public float radius = 0.5f; }

public class AudioClip : Object { }

public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name); }

public static class Engine
{
    public static List<Component> all = new();
    static List<(float at, Action action)> due = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();
    static float time;

    public static void After(float t, Action action) => due.Add((time + t, action));

    public static void Clear()
    {
        all.Clear();
        due.Clear();
        Time.timeScale = 1;
    }

    public static void Step(float seconds)
    {
        Time.unscaledDeltaTime = seconds;
        time += Time.deltaTime = seconds * Time.timeScale;
        var now = due.FindAll(d => d.at <= time);
        due.RemoveAll(now.Contains);
        now.ForEach(d => d.action());
        all.Where(c => c.gameObject.activeSelf).ToList().ForEach(c => c.Send("Update"));
        var live = all.OfType<Collider2D>().Where(c => c.gameObject.activeSelf && c.transform.Up().All(t => t.localScale.x != 0)).ToList();
        var pairs = (from a in live from b in live where a != b && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius select (a, b)).ToList();
        touching.IntersectWith(pairs);
        // Only the object's first MonoBehaviour gets the message here, whereas Unity sends
        // OnTriggerEnter2D to every script on it.
        pairs.Where(touching.Add).ToList().ForEach(p => p.a.GetComponent<MonoBehaviour>()?.Send("OnTriggerEnter2D", p.b));
    }
}
