// A stand-in for the Unity engine, which these machines lack. It draws nothing and simulates no physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static GameObject Instantiate(GameObject original, Transform parent) => Instantiate(original, parent.position, Quaternion.identity, parent);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
    {
        // Copies only this object's own components, each shallowly, and keeps the name; Unity
        // clones the whole child hierarchy and adds (Clone) to the copy's name.
        var copy = (GameObject)original.MemberwiseClone();
        copy.components = original.components.Select(component => (Component)component.MemberwiseClone()).ToList();
        copy.components.ForEach(component => component.gameObject = copy);
        copy.transform = copy.GetComponent<Transform>();
        copy.transform.parent = parent;
        copy.transform.position = position;
        GameObject.all.Add(copy);
        Engine.Wake(copy.components);
        return copy;
    }

    public static void Destroy(GameObject gameObject)
    {
        // Marks the object and its children destroyed at once, so they equal null right away;
        // Unity destroys them only after the current frame's updates.
        foreach (var component in gameObject.Tree())
        {
            component.destroyed = component.gameObject.destroyed = true;
        }
    }
}

public class SerializeField : System.Attribute
{
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        // Awake is not called here but at the next Engine.Frame; Unity calls it at once on an
        // active object.
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// A method that no component has is ignored silently; Unity logs an error unless no receiver
    /// is required.
    /// </summary>
    public void SendMessage(string methodName, object value) => components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => behaviour.Message(methodName, value));

    internal IEnumerable<Component> Tree() => components.Concat(all.Where(child => ReferenceEquals(child.transform.parent, transform)).SelectMany(child => child.Tree()));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// Includes components on inactive objects; Unity's default skips them.
    /// </summary>
    public T GetComponentInChildren<T>() => gameObject.Tree().OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() => gameObject.Tree().OfType<T>().ToArray();
    public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;

    public Vector3 position
    {
        // Adds parent offsets only; Unity also applies parent rotation and scale.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    internal void Message(string methodName, params object[] args) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public static class Engine
{
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = Time.fixedDeltaTime = deltaTime;
        Time.time += deltaTime;
        GameObject.all.RemoveAll(gameObject => gameObject.destroyed);
        var behaviours = GameObject.all.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
        Wake(behaviours);
        foreach (var methodName in new[] { "Start", "FixedUpdate", "Update" })
        {
            foreach (var behaviour in behaviours.Where(behaviour => behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy
                && behaviour.started != (methodName == "Start")))
            {
                behaviour.started = true;
                behaviour.Message(methodName);
            }
        }
        Input.ButtonsDown.Clear();
    }

    internal static void Wake(IEnumerable<Component> components)
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>().Where(behaviour => !behaviour.awoken && behaviour.gameObject.activeInHierarchy).ToList())
        {
            behaviour.awoken = true;
            behaviour.Message("Awake");
        }
    }
}

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => default;
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 up => new(0, 1);
    public static Vector3 right => new(1, 0);
    public Vector3 normalized => this == default ? this : this * (1 / System.MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public record struct Color(float r, float g, float b)
{
    public static Color white => new(1, 1, 1);
    public static Color green => new(0, 1, 0);
    public static Color grey => new(.5f, .5f, .5f);
}

public static class Mathf
{
    public static int RoundToInt(float f) => (int)System.Math.Round(f);
}

public static class Random
{
    private static readonly System.Random _random = new();
    public static float value => _random.NextSingle();
    public static int Range(int min, int max) => _random.Next(min, max);
    public static float Range(float min, float max) => min + value * (max - min);
}

public static class Time
{
    public static float time, deltaTime, fixedDeltaTime;
}

public static class Input
{
    public static Vector3 mousePosition;
    public static readonly HashSet<string> ButtonsDown = new();
    public static bool GetButtonDown(string buttonName) => ButtonsDown.Contains(buttonName);
}

public class Camera : Behaviour
{
    public static Camera main; // set by the host
    // A fixed mapping: 100 pixels a world unit, the screen's corner at (-4, -3).
    public Vector3 ScreenToWorldPoint(Vector3 position) => new(position.x / 100 - 4, position.y / 100 - 3, position.z);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public bool isKinematic;
    /// <summary>
    /// Does nothing here; Unity applies the torque to the body's rotation.
    /// </summary>
    public void AddTorque(float torque) { }
}

public class Collider2D : Behaviour
{
}

public class Collision2D
{
    public Collider2D collider;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public bool flipX;
    public Color color;
}

public class Sprite : Object
{
}

public class TextMesh : Component
{
    public string text;
}
