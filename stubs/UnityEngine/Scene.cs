// Stand-in for the Unity engine: the scene, its objects and one frame of the game loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // Takes effect at the end of the frame.
    public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);

    // The components are copied field by field; the clone starts in the next frame.
    public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
        (clone.transform.position, clone.transform.rotation) = (position, rotation);
        clone.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
        clone.components.ForEach(c => c.gameObject = clone);
        return clone;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.scene.Add(this);
    }

    public Transform transform { get; }
    public Animation animation => GetComponent<Animation>();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.tag == tag);

    public void SendMessage(string methodName, object value) =>
        components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(methodName, value));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public Animation animation => gameObject.animation;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    // The script's method of that name, private or public, where it has one.
    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
    private Quaternion localRotation = Quaternion.identity;
    public Vector3 localPosition { get; set; }
    public Transform parent { get; set; }

    // Only objects without a parent are moved or turned in world space; children are placed by localPosition.
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = value;
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = value;
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);

    // Both along the object's own axes.
    public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
    public void Rotate(float x, float y, float z) => localRotation *= Quaternion.Euler(x, y, z);

    // Points forward at the target with the world's up kept up.
    public void LookAt(Transform target)
    {
        var d = target.position - position;
        const double degrees = 180 / Math.PI;
        rotation = Quaternion.Euler((float)(-Math.Asin(d.y / d.magnitude) * degrees), (float)(Math.Atan2(d.x, d.z) * degrees), 0);
    }
}

// The stand-in's own calls, for the start and the tests.
public static class Engine
{
    public static readonly List<GameObject> scene = new();
    internal static readonly HashSet<GameObject> destroyed = new();
    // Buttons, and keys by KeyCode name, held in this frame and the one before.
    public static HashSet<string> held = new();
    internal static HashSet<string> heldBefore = new();
    public static float[] click;
    public static readonly List<string> drawn = new();
    public static string level;
    public static bool quit;

    public static void Clear()
    {
        scene.Clear();
        (click, level, quit) = (null, null, false);
    }

    // A prefab stays out of the scene: only its clones start and update.
    public static GameObject Prefab(GameObject original) { scene.Remove(original); return original; }

    // Start where due, the physics step (the caller's contacts), Update, OnGUI, animations; then the destroyed leave.
    public static void RunFrame(float deltaTime, Action physics = null)
    {
        Time.deltaTime = deltaTime;
        drawn.Clear();
        var behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        physics?.Invoke();
        behaviours.ForEach(b => b.Call("Update"));
        behaviours.ForEach(b => b.Call("OnGUI"));
        foreach (var animation in scene.SelectMany(o => o.components.OfType<Animation>()))
            animation.time += deltaTime;
        scene.RemoveAll(destroyed.Contains);
        destroyed.Clear();
        heldBefore = new(held);
    }

    internal static void Draw(string what, Rect r)
    {
        var c = GUI.color;
        var tint = c.Equals(new Color(1, 1, 1, 1)) ? "" : FormattableString.Invariant($" rgba({c.r:0.##},{c.g:0.##},{c.b:0.##},{c.a:0.##})");
        drawn.Add(FormattableString.Invariant($"{what} {r.x:0.##},{r.y:0.##},{r.width:0.##},{r.height:0.##}{tint}"));
    }
}
