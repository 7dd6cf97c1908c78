// Stand-in for the Unity engine: math (y up, z forward, degrees), components, input, GUI and services.
using System;

namespace UnityEngine;

public class Rigidbody : Component
{
    /// <summary>
    /// Only stored: nothing in this stub moves a body by its velocity or adds gravity, unlike
    /// Unity's physics.
    /// </summary>
    public Vector3 velocity;

    // Mass 1 over Unity's default fixed step of 0.02 s.
    public void AddForce(Vector3 force) => velocity += force * 0.02f;
}

public class Collider : Component { public bool isTrigger; }

public class Collision { public GameObject gameObject; }

// Every clip is a blank placeholder one second long; starting one ends the one before.
public class Animation : Component
{
    internal float time;
    public string clip { get; private set; }

    public void Play(string animation)
    {
        if (IsPlaying(animation)) return;
        clip = animation;
        time = 0;
    }

    /// <summary>
    /// Switches at once, where Unity blends the two clips over time.
    /// </summary>
    public void CrossFade(string animation) => Play(animation);

    public bool IsPlaying(string name) => clip == name && time < 1;
}

public static class Time { public static float deltaTime { get; internal set; } }

public static class Screen { public static int width, height; }

public enum KeyCode { Space, Escape }

public static class Input
{
    public static bool GetButton(string buttonName) => Engine.held.Contains(buttonName);
    public static bool GetKey(KeyCode key) => Engine.held.Contains(key.ToString());
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.heldBefore.Contains(key.ToString());
}

public static class GUI
{
    public static GUISkin skin;
    public static Color color = new Color(1, 1, 1, 1);

    public static void DrawTexture(Rect position, Texture image) => Engine.Draw(image.name, position);

    /// <summary>
    /// True in every frame of a line whose click falls inside, where Unity reports a click once, on
    /// release.
    /// </summary>
    public static bool Button(Rect position, string text)
    {
        Engine.Draw(text, position);
        var c = Engine.click;
        return c != null && c[0] >= position.x && c[0] < position.x + position.width
            && c[1] >= position.y && c[1] < position.y + position.height;
    }
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

    public static Color red => new Color(1, 0, 0, 1);
}

public class GUISkin : Object { }

public class Texture : Object { }

public class Texture2D : Texture { }

public class AudioClip : Object { }

public static class AudioSource
{
    /// <summary>
    /// Prints a line instead of playing a sound.
    /// </summary>
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"sound {clip.name} at {position}");
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static void LoadLevel(int index) => LoadLevel(index.ToString());

    /// <summary>
    /// Only records and prints the name; unlike Unity, no object leaves the scene.
    /// </summary>
    public static void LoadLevel(string name)
    {
        Engine.level = name;
        Console.WriteLine("load level " + name);
    }

    public static void Quit()
    {
        Engine.quit = true;
        Console.WriteLine("quit");
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    // Along the straight line; t is clamped to 0..1.
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

    public override string ToString() => FormattableString.Invariant($"({Round(x)}, {Round(y)}, {Round(z)})");

    // Two places, and no sign on a zero.
    private static double Round(float v) => Math.Round(v, 2) + 0.0;
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

    internal static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

    // Unity's order: around z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);

    private static Quaternion Axis(float degrees, float ax, float ay, float az)
    {
        double half = degrees * Math.PI / 360;
        float s = (float)Math.Sin(half);
        return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    // v + 2w (u x v) + 2 u x (u x v), with u the vector part.
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        var t = Cross(u, v) * 2;
        return v + t * q.w + Cross(u, t);
    }

    private static Vector3 Cross(Vector3 a, Vector3 b) =>
        new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}
