// Stand-in for the Unity engine, which cannot run here: only the members that the scripts and the
// example call, and FrameLoop for the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public override string ToString() { return $"({x}, {y}, {z})"; }
}

public struct Quaternion
{
    public float x, y, z, w;
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public class GameObject
{
    public string name;
    public bool activeSelf { get; private set; } = true;
    public Transform transform;
    List<Component> components = new();

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
    public void SetActive(bool value) { activeSelf = value; }

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        if (c is MonoBehaviour b) FrameLoop.behaviours.Add(b);
        return c;
    }

    public T GetComponent<T>() { return (T)(object)components.Find(c => c is T); }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
}

public class Transform : Component
{
    public Vector3 position, localPosition, forward = new Vector3(0, 0, 1);
    public Quaternion rotation;
}

public class Rigidbody : Component
{
    public Vector3 velocity, centerOfMass;
}

public class WheelCollider : Component
{
    public float motorTorque, steerAngle;

    // Physics would move the wheel; here its pose is its own transform's.
    public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.position; quat = transform.rotation; }
}

// Missing art: a blank placeholder of the given size.
public class Texture2D
{
    public int width, height;
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class MonoBehaviour : Component
{
    // Calls the named method after time seconds of game time, then every repeatRate seconds.
    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        FrameLoop.invokes.Add(new FrameLoop.Invoke { behaviour = this, method = methodName, next = FrameLoop.time + time, rate = repeatRate });
    }
    public void CancelInvoke(string methodName) { FrameLoop.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName); }
}

public static class Input { public static Vector3 acceleration; }

public static class Screen { public static int width = 800, height = 600; }

public static class Mathf
{
    public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
}

// Stands in for the renderer: records what is drawn, where, and at what rotation.
public static class GUI
{
    public static float angle;
    public static List<(Texture2D tex, Rect rect, float angle)> drawn = new();
    public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((image, position, angle)); }
}

public static class GUIUtility
{
    public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.angle += angle; }
}

// The engine's frame loop: Start once, then each frame of 1/60 s the due invokes, FixedUpdate,
// Update and OnGUI, found by name.
public static class FrameLoop
{
    public class Invoke { public MonoBehaviour behaviour; public string method; public float next, rate; }

    public static List<MonoBehaviour> behaviours = new();
    public static List<Invoke> invokes = new();
    static int frame = -1;
    public static float time => Math.Max(frame, 0) / 60f;

    // A fresh engine for a new scene.
    public static void Clear()
    {
        behaviours.Clear();
        invokes.Clear();
        frame = -1;
        Input.acceleration = default;
        SceneManagement.SceneManager.loaded = null;
    }

    public static void Run(int frames)
    {
        if (frame < 0)
        {
            frame = 0;
            CallAll("Start");
        }
        for (int f = 0; f < frames; f++)
        {
            frame++;
            foreach (Invoke i in invokes)
            {
                for (; i.next <= time; i.next += i.rate) Call(i.behaviour, i.method);
            }
            CallAll("FixedUpdate");
            CallAll("Update");
            GUI.drawn.Clear();
            CallAll("OnGUI");
        }
    }

    static void CallAll(string method)
    {
        foreach (MonoBehaviour b in behaviours)
        {
            GUI.angle = 0;
            Call(b, method);
        }
    }

    static void Call(MonoBehaviour b, string method)
    {
        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}
