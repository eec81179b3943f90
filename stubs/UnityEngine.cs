// A plain stand-in for the Unity engine's API that the scripts in src/ call, not the engine: objects,
// components and prefabs, box colliders, and the engine's frame loop, trigger overlaps and mouse clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // Puts an active copy of a prefab, with its components' field values, into the scene.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Component component in original.components.Skip(1))
        {
            copy.components.Add(component.CopyTo(copy));
        }
        return copy;
    }

    public static void Destroy(GameObject obj)
    {
        Engine.objects.Remove(obj);
    }

    public static T[] FindObjectsOfType<T>(bool includeInactive = false)
    {
        return Engine.objects.Where(o => includeInactive || o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();

    public bool activeSelf { get; private set; } = true;

    // A new object joins the scene; a prefab is built with inScene false and never updates or
    // collides.
    public GameObject(string name, bool inScene = true)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (inScene)
        {
            Engine.objects.Add(this);
        }
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>()
    {
        return Engine.Tree(gameObject).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    internal Component CopyTo(GameObject owner)
    {
        Component copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    // Runs the coroutine up to its first yield at once; the frame loop resumes it from the next
    // frame on.
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.coroutines.Add((this, routine));
        }
    }

    public static void print(object message)
    {
        Debug.Log(message);
    }
}

public class Camera : Behaviour
{
    public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

    // Orthographic along +z: one screen unit is one world unit, offset by the camera's position.
    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        return position + transform.position;
    }

    public Ray ScreenPointToRay(Vector3 position)
    {
        return new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), direction = new Vector3(0, 0, 1) };
    }
}

public class Grid : Component
{
    public Vector3Int WorldToCell(Vector3 position)
    {
        return new Vector3Int((int)MathF.Floor(position.x), (int)MathF.Floor(position.y), (int)MathF.Floor(position.z));
    }
}

// A box centred on its object's position.
public class Collider2D : Behaviour
{
    public Vector2 size;
}

public struct RaycastHit2D
{
    public Collider2D collider;
}

public static class Physics2D
{
    // Only the zero direction is cast: a point test.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
    {
        return new RaycastHit2D { collider = Engine.CollidersAt(origin.x, origin.y).FirstOrDefault() };
    }
}

public struct Vector2
{
    public float x, y;

    public static Vector2 zero => new Vector2(0, 0);

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3
{
    public float x, y, z;

    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 down => new Vector3(0, -1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public struct Vector3Int
{
    public int x, y, z;

    public Vector3Int(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public override string ToString()
    {
        return $"({x}, {y}, {z})";
    }
}

public struct BoundsInt
{
    public Vector3Int position, size;
}

public struct Quaternion
{
}

public struct Ray
{
    public Vector3 origin, direction;

    public Vector3 GetPoint(float distance)
    {
        return origin + direction * distance;
    }
}

public static class Input
{
    public static Vector3 mousePosition;
}

public static class Time
{
    public static readonly float deltaTime = 0.02f;
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

// The engine's part of running the scripts: the scene's objects, the frame loop and the mouse.
public static class Engine
{
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
    static List<(Collider2D, Collider2D)> overlaps = new List<(Collider2D, Collider2D)>();

    internal static void Clear()
    {
        objects.Clear();
        coroutines.Clear();
        overlaps.Clear();
    }

    // Start once before a behaviour's first Update, Update, one step of each coroutine running
    // before the frame, then OnTriggerEnter2D for each pair of colliders that begins to overlap.
    public static void Frame()
    {
        var running = coroutines.ToList();
        var behaviours = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Live(b)))
        {
            behaviour.started = true;
            Send(behaviour, "Start");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(Live))
        {
            Send(behaviour, "Update");
        }
        foreach (var coroutine in running)
        {
            if (!Live(coroutine.owner) || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
            }
        }

        Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
        var now = new List<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Length; i++)
        {
            for (int j = i + 1; j < colliders.Length; j++)
            {
                Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                if (MathF.Abs(a.x - b.x) * 2 < colliders[i].size.x + colliders[j].size.x && MathF.Abs(a.y - b.y) * 2 < colliders[i].size.y + colliders[j].size.y)
                {
                    now.Add((colliders[i], colliders[j]));
                }
            }
        }
        foreach (var (first, second) in now.Where(pair => !overlaps.Contains(pair)).ToList())
        {
            SendAll(first.gameObject, "OnTriggerEnter2D", second);
            SendAll(second.gameObject, "OnTriggerEnter2D", first);
        }
        overlaps = now;
    }

    // The mouse moves to a screen point and clicks every active object whose collider holds it.
    public static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        foreach (Collider2D collider in CollidersAt(point.x, point.y).ToList())
        {
            SendAll(collider.gameObject, "OnMouseDown");
        }
    }

    internal static IEnumerable<Collider2D> CollidersAt(float x, float y)
    {
        return Object.FindObjectsOfType<Collider2D>().Where(c => MathF.Abs(c.transform.position.x - x) * 2 <= c.size.x && MathF.Abs(c.transform.position.y - y) * 2 <= c.size.y);
    }

    internal static IEnumerable<GameObject> Tree(GameObject root)
    {
        return new[] { root }.Concat(objects.Where(o => o.transform.parent == root.transform).SelectMany(Tree));
    }

    static bool Live(Component component)
    {
        return component.gameObject.activeSelf && objects.Contains(component.gameObject);
    }

    static void SendAll(GameObject target, string method, params object[] arguments)
    {
        foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
        {
            Send(behaviour, method, arguments);
        }
    }

    // Calls a script's message method by name, private or not, as the engine does.
    static void Send(MonoBehaviour behaviour, string method, params object[] arguments)
    {
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }
}
