// Stand-in for the Unity engine, a host that no registry serves: only the members that src/, the
// start and the tests call, and Host, the player loop that the start drives at 60 frames a second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine;

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class SerializeField : Attribute { }
public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
public struct Quaternion { public static Quaternion identity; }
public struct Color { }
public enum KeyCode { Escape }
public class ScriptableObject : Object { }
public class RectTransform : Transform { }
public class LineRenderer : Component { public Vector3[] positions = new Vector3[2]; public void SetPosition(int index, Vector3 position) => positions[index] = position; }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3();
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public static class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Input { public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// A fixed sixtieth of a second times timeScale, where the engine measures each frame's real
    /// time.
    /// </summary>
    public static float deltaTime => timeScale / 60;
}

public static class Application
{
    /// <summary>
    /// Only logs the URL; the engine opens it.
    /// </summary>
    public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
    public static void Quit() => Host.quit = true;
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
    public static int GetInt(string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
    public static void SetString(string key, string value) => prefs[key] = value;
    public static void DeleteAll() => prefs.Clear();
}

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    // As in the engine, a destroyed object, or a component of one, equals null.
    static bool Dead(Object o) => o is null || o.destroyed || o is Component c && c.gameObject.destroyed;
    public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static GameObject Instantiate(GameObject original) => Host.Copy(original, original.transform.position);
    /// <summary>
    /// The rotation is ignored here, unlike the engine, which gives the copy that rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Copy(original, position);
    /// <summary>
    /// Takes only a GameObject: a component throws InvalidCastException here, where the engine
    /// removes just that component.
    /// </summary>
    public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);
    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() where T : Object => Host.Active().SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public bool activeSelf { get; internal set; } = true;
    public Transform transform { get; internal set; }
    public GameObject gameObject => this;
    public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.objects.Add(this);
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        Host.Refresh(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Host.Refresh(this);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
    /// <summary>
    /// Any tag gives an array, empty if no object has it, where the engine throws for a tag that is
    /// not defined.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component, IEnumerable
{
    /// <summary>
    /// Position is a plain field for each object: moving a parent does not move its children,
    /// unlike the engine, where position is in world space through the parent chain.
    /// </summary>
    public Vector3 position, localScale = new Vector3(1, 1, 1), eulerAngles;
    internal List<Transform> children = new List<Transform>();
    public Transform parent { get; private set; }
    public Transform GetChild(int index) => children[index];
    public IEnumerator GetEnumerator() => children.GetEnumerator();
    /// <summary>
    /// Angles add up with no wrapping, where the engine keeps eulerAngles between 0 and 360.
    /// </summary>
    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);

    // Facing in the 2D plane, from the rotation about z.
    public Vector3 right => new Vector3(MathF.Cos(eulerAngles.z * MathF.PI / 180), MathF.Sin(eulerAngles.z * MathF.PI / 180));

    /// <summary>
    /// The child stays in its old parent's list, unlike the engine, which moves it; a null parent
    /// throws here, where the engine unparents.
    /// </summary>
    public void SetParent(Transform value) => (parent = value).children.Add(this);
}

public class Behaviour : Component
{
    bool on = true;
    public bool enabled { get => on; set { on = value; Host.Refresh(gameObject); } }
}

public class MonoBehaviour : Behaviour
{
    internal bool awake, live, started;

    // Calls a message such as Update, public or not; an exception is logged, as the engine does.
    internal void Send(string message, params object[] args)
    {
        try
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(e.InnerException);
        }
    }
}

public class Camera : Behaviour
{
    public float orthographicSize = 5;
    public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
}

// Every collider here is a circle.
public class Collider2D : Behaviour
{
    public bool isTrigger;
    public float radius = 0.5f;
}

public struct RaycastHit2D { public Collider2D collider; }

public static class Physics2D
{
    // The nearest collider, triggers left out, whose circle the ray crosses.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
    {
        float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
        return new RaycastHit2D
        {
            collider = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && !c.isTrigger)
                .Select(c => (c, x: c.transform.position.x - origin.x, y: c.transform.position.y - origin.y))
                .Select(h => (h.c, along: h.x * direction.x + h.y * direction.y, across: MathF.Abs(h.x * direction.y - h.y * direction.x) / length))
                .Where(h => h.along >= 0 && h.across <= h.c.radius).OrderBy(h => h.along).FirstOrDefault().c
        };
    }
}

public static class RectTransformUtility
{
    // An orthographic camera on a 1920 x 1080 screen shows orthographicSize units above its centre.
    public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
    {
        float unit = cam.orthographicSize / 540;
        Vector3 centre = cam.transform.position;
        worldPoint = new Vector3(centre.x + (screenPoint.x - 960) * unit, centre.y + (screenPoint.y - 540) * unit);
        return true;
    }
}

// The host's side of the engine: the build list, the scene's objects and the frame loop.
public static class Host
{
    public static readonly List<(string name, Action build)> build = new List<(string, Action)>();
    public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static bool quit;
    internal static readonly List<GameObject> objects = new List<GameObject>(), doomed = new List<GameObject>();
    internal static Scene scene;
    internal static int next = -1;
    static bool ready;
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);
    static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(g);
    static List<MonoBehaviour> Scripts(GameObject g) => g.components.OfType<MonoBehaviour>().ToList();

    // Takes a hierarchy out of the scene, to be copied by Instantiate.
    public static GameObject Prefab(GameObject g)
    {
        objects.RemoveAll(Tree(g).Contains);
        return g;
    }

    // Brings each script of a scene object in line with its state: Awake the first time its object
    // is active, then OnEnable or OnDisable on a change.
    internal static void Refresh(GameObject g)
    {
        if (!ready || !objects.Contains(g))
        {
            return;
        }
        foreach (MonoBehaviour m in Scripts(g))
        {
            if (g.activeInHierarchy && !m.awake)
            {
                m.awake = true;
                m.Send("Awake");
            }
            if ((g.activeInHierarchy && m.enabled) != m.live)
            {
                m.live = !m.live;
                m.Send(m.live ? "OnEnable" : "OnDisable");
            }
        }
        g.transform.children.ToList().ForEach(c => Refresh(c.gameObject));
    }

    internal static GameObject Copy(GameObject original, Vector3 position)
    {
        Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
        GameObject copy = Clone(original, copies);
        copy.name += "(Clone)";
        copy.transform.position = position;
        // References inside the hierarchy, button handlers included, point at the copies.
        foreach (Component c in copies.Values.OfType<Component>())
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object v = f.GetValue(c);
                f.SetValue(c, v is Delegate d && d.Target is Object t ? Delegate.CreateDelegate(d.GetType(), copies[t], d.Method) : v is Object o ? copies.GetValueOrDefault(o, o) : v);
            }
        }
        Refresh(copy);
        return copy;
    }

    static GameObject Clone(GameObject original, Dictionary<Object, Object> copies)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
        copy.components.Clear();
        foreach (Component c in original.components)
        {
            Component k = c.Clone();
            copies[c] = k;
            k.gameObject = copy;
            copy.components.Add(k);
        }
        copies[original] = copy;
        copy.transform = (Transform)copies[original.transform];
        copy.transform.children = original.transform.children.Select(c => Clone(c.gameObject, copies).transform).ToList();
        return copy;
    }

    // Loads a scene of the build list at once, as the start does with the first one.
    public static void Load(int index)
    {
        next = -1;
        objects.ForEach(g => g.destroyed = true);
        // Destroyed scripts get OnDisable only; the engine also sends OnDestroy.
        objects.ToList().ForEach(Refresh);
        objects.Clear();
        ready = false;
        scene = new Scene { name = build[index].name, buildIndex = index };
        build[index].build?.Invoke();
        ready = true;
        objects.Where(g => g.transform.parent == null).ToList().ForEach(Refresh);
    }

    public static void Frame()
    {
        Collider2D[] all = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
        HashSet<(Collider2D, Collider2D)> now = all.Where(a => a.isTrigger).SelectMany(a => all.Where(b => b.gameObject != a.gameObject
            && MathF.Pow(a.transform.position.x - b.transform.position.x, 2) + MathF.Pow(a.transform.position.y - b.transform.position.y, 2) < MathF.Pow(a.radius + b.radius, 2))
            .Select(b => (a, b))).ToHashSet();
        // Only the trigger collider's object hears enter and exit, where the engine tells both
        // objects.
        now.Except(touching).ToList().ForEach(p => Message(p.Item1.gameObject, "OnTriggerEnter2D", p.Item2));
        touching.Except(now).ToList().ForEach(p => Message(p.Item1.gameObject, "OnTriggerExit2D", p.Item2));
        touching = now;

        StartScripts().Where(m => m.live && m.started).ToList().ForEach(m => m.Send("Update"));
        keys.Clear();

        foreach (GameObject g in doomed.ToList())
        {
            Tree(g).ToList().ForEach(t => t.destroyed = true);
            Refresh(g);
            g.transform.parent?.children.Remove(g.transform);
        }
        doomed.Clear();
        objects.RemoveAll(g => g.destroyed);
        if (next >= 0)
        {
            Load(next);
        }
    }

    // Start comes before a script's first Update or press.
    static List<MonoBehaviour> StartScripts()
    {
        List<MonoBehaviour> live = objects.SelectMany(Scripts).ToList();
        foreach (MonoBehaviour m in live.Where(m => m.live && !m.started))
        {
            m.started = true;
            m.Send("Start");
        }
        return live;
    }

    // Presses the active object of that name: its enabled buttons and scripts get the press.
    public static bool Press(string name)
    {
        StartScripts();
        GameObject g = GameObject.Find(name);
        if (g == null)
        {
            return false;
        }
        g.components.OfType<Button>().Where(b => b.enabled).ToList().ForEach(b => b.onClick());
        // Any script on the pressed object gets OnMouseDown, with or without a collider; the
        // engine sends it only to objects whose collider was clicked.
        Message(g, "OnMouseDown");
        return true;
    }

    static void Message(GameObject g, string message, params object[] args) => Scripts(g).Where(m => m.live).ToList().ForEach(m => m.Send(message, args));
}
