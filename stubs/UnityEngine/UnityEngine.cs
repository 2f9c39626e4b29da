// A stand-in for the Unity engine, which is on no machine here: only the types and members that the
// scripts in src/ and the example call, each doing the plain work behind its name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;
    public static void Destroy(GameObject obj) => obj.Destroy();

    public static GameObject Instantiate(GameObject original)
    {
        GameObject copy = original.Copy();
        copy.name += "(Clone)";
        copy.transform.position = original.transform.position;
        return copy;
    }

    // The components of type T on active objects.
    public static T[] FindObjectsOfType<T>() =>
        Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal virtual Component Copy() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component
{
    internal bool enabledSent, started;

    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

    internal override Component Copy()
    {
        var copy = (MonoBehaviour)base.Copy();
        copy.enabledSent = copy.started = false;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; private set; }
    internal List<Component> components = new List<Component>();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
        Attach(transform);
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    public void SetActive(bool value)
    {
        activeSelf = value;
        if (!value) Disable();
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
    }

    Component Attach(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    internal GameObject Copy()
    {
        var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
        copy.components.Clear();
        foreach (Component c in components) copy.Attach(c.Copy());
        copy.transform = (Transform)copy.components[0];
        foreach (Transform child in transform.children)
        {
            Transform t = child.gameObject.Copy().transform;
            t.parent = copy.transform;
            copy.transform.children.Add(t);
        }
        return copy;
    }

    internal void Destroy()
    {
        if (destroyed) return;
        destroyed = true;
        foreach (Component c in components) c.destroyed = true;
        Engine.objects.Remove(this);
        foreach (Transform child in transform.children.ToArray()) child.gameObject.Destroy();
        transform.parent?.children.Remove(transform);
        Disable();
    }

    // OnDisable for each behaviour here and below that had OnEnable and is no longer active.
    void Disable()
    {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            if (b.enabledSent && !activeInHierarchy)
            {
                b.enabledSent = false;
                Engine.Call(b, "OnDisable");
            }
        foreach (Transform child in transform.children.ToArray()) child.gameObject.Disable();
    }
}

// Position only: a child keeps its offset from its parent; rotation is kept but turns nothing.
public class Transform : Component
{
    public Vector3 eulerAngles;
    public Transform parent { get; internal set; }
    internal Vector3 localPosition;
    internal List<Transform> children = new List<Transform>();

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;

    public void SetParent(Transform p)
    {
        Vector3 world = position;
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
        position = world;
    }

    internal override Component Copy()
    {
        var copy = (Transform)base.Copy();
        copy.parent = null;
        copy.children = new List<Transform>();
        return copy;
    }
}

// Position and size in screen pixels.
public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public static class RectTransformUtility
{
    public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
    {
        Vector2 offset = screenPoint - (Vector2)rect.position;
        return Math.Abs(offset.x) <= rect.sizeDelta.x / 2 && Math.Abs(offset.y) <= rect.sizeDelta.y / 2;
    }
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static Vector2 zero => new Vector2(0, 0);
    public static Vector2 right => new Vector2(1, 0);
    public float magnitude => (float)Math.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

    // Unsigned, in degrees from 0 to 180; 0 where either vector is zero.
    public static float Angle(Vector2 from, Vector2 to)
    {
        float m = from.magnitude * to.magnitude;
        return m < 1e-15f ? 0 : (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / m, -1, 1)) * 180 / Math.PI);
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    // Equal within 1e-5, as in Unity.
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && this == v;
    public override int GetHashCode() => (x, y, z).GetHashCode();
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 to = target - current;
        return to.magnitude <= maxDistanceDelta ? target : current + to / to.magnitude * maxDistanceDelta;
    }

    // A critically damped spring towards target that settles in about smoothTime seconds.
    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
    {
        float omega = 2f / smoothTime, x = omega * Time.deltaTime;
        float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
        Vector3 change = current - target;
        Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
        currentVelocity = (currentVelocity - temp * omega) * decay;
        return target + (change + temp) * decay;
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf
{
    public static float Sign(float f) => f >= 0 ? 1 : -1;
}

public static class Random
{
    static readonly System.Random source = new System.Random();

    public static int Range(int min, int max) => source.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
    public static float timeScale = 1;
}

public enum KeyCode { R, Space, T }

public static class Input
{
    internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public static class Application
{
    public static int loadedLevel { get; private set; }

    // Destroys every object, drops the pending Invokes and runs the builder registered for the level;
    // the new scene's behaviours get OnEnable as it loads, Start on the next frame.
    public static void LoadLevel(int index)
    {
        foreach (GameObject o in Engine.objects.ToArray()) o.Destroy();
        Engine.invokes.Clear();
        loadedLevel = index;
        Engine.scenes[index]();
        Engine.Enable();
    }
}

public class Animator : Component
{
    Dictionary<string, float> parameters = new Dictionary<string, float>();

    public void SetFloat(string name, float value) => parameters[name] = value;
    public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
    public void SetTrigger(string name) => parameters[name] = 1;
    public float GetFloat(string name) => parameters.GetValueOrDefault(name);
    public bool GetBool(string name) => GetFloat(name) != 0;

    internal override Component Copy()
    {
        var copy = (Animator)base.Copy();
        copy.parameters = new Dictionary<string, float>(parameters);
        return copy;
    }
}

public class AudioSource : Component
{
    public float volume = 1;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Light : Component { public float spotAngle = 30; }

public class Collider2D : Component { public bool isTrigger; }

public class CircleCollider2D : Collider2D { public float radius = 0.5f; }

public class Collision2D { public GameObject gameObject { get; internal set; } }

public class Renderer : Component
{
    public bool enabled = true;
    public int sortingLayerID, sortingOrder;
}

public class SpriteRenderer : Renderer { }

// An orthographic camera looking down the z axis.
public class Camera : Component
{
    public float orthographicSize = 5, aspect = 16f / 9f;

    public Vector3 WorldToViewportPoint(Vector3 p)
    {
        Vector3 d = p - transform.position;
        return new Vector3(d.x / (2 * orthographicSize * aspect) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
    }

    public Vector3 ViewportToWorldPoint(Vector3 p) =>
        transform.position + new Vector3((p.x - 0.5f) * 2 * orthographicSize * aspect, (p.y - 0.5f) * 2 * orthographicSize, p.z);
}

public struct Keyframe
{
    public float time, value, inTangent, outTangent;

    public Keyframe(float time, float value, float inTangent, float outTangent) =>
        (this.time, this.value, this.inTangent, this.outTangent) = (time, value, inTangent, outTangent);
}

public class AnimationCurve
{
    readonly Keyframe[] keys;

    public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

    // Cubic Hermite between the keys around time; flat before the first and after the last.
    public float Evaluate(float time)
    {
        if (time <= keys[0].time) return keys[0].value;
        for (int i = 1; i < keys.Length; i++)
        {
            Keyframe a = keys[i - 1], b = keys[i];
            if (time > b.time) continue;
            float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent
                + (3 * s2 - 2 * s3) * b.value + (s3 - s2) * dt * b.inTangent;
        }
        return keys[keys.Length - 1].value;
    }
}

public class PropertyAttribute : Attribute { }

public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }

public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }

public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
