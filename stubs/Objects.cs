// Stand-in of the Unity engine (UnityEngine): objects, components, the life cycle and a host loop
// that runs frames. Unity is not on these machines; only what the game and its host call is here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public string name { get; set; }

    static bool Gone(Object o) => (object)o == null || o.destroyed;
    public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !Gone(o);
    public override bool Equals(object other) => base.Equals(other);
    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// Unity destroys at the end of the frame and also removes a component passed to it. This stub
    /// destroys only GameObjects, at once, and ignores a component argument.
    /// </summary>
    public static void Destroy(Object obj) => (obj as GameObject)?.Kill();

    public static T Instantiate<T>(T original) where T : Object
    {
        var source = original as GameObject ?? (original as Component).gameObject;
        var clone = source.Clone(null);
        // Unity gives the clone the original's active state. Here the clone is always activated,
        // so an inactive original yields an active copy.
        clone.SetActive(true);
        return original is GameObject ? clone as T : clone.components[source.components.IndexOf(original as Component)] as T;
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        // Unlike Unity, this overload works only with a GameObject original; a component original
        // is not handled.
        var clone = (original as GameObject).Clone(null);
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        clone.SetActive(true);
        return clone as T;
    }

    public static Object[] FindObjectsOfType(System.Type type) =>
        GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
    public static Object FindObjectOfType(System.Type type) => FindObjectsOfType(type).FirstOrDefault();
    public static T FindObjectOfType<T>() where T : Object => FindObjectOfType(typeof(T)) as T;
    public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    internal bool active = true;
    public readonly Transform transform;
    public int layer;
    public string tag = "Untagged";

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        if (activeInHierarchy) Awaken();
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        // Unity also sends OnEnable and OnDisable when the state changes; this stub runs only
        // Awake.
        active = value;
        if (activeInHierarchy) Awaken();
    }

    // Awake runs once for each component, when its object first becomes active in the scene.
    void Awaken()
    {
        foreach (var component in components.ToArray())
        {
            if (!component.awoken)
            {
                component.awoken = true;
                component.Call("Awake");
            }
        }
        foreach (var child in transform.children.ToArray())
        {
            if (child.gameObject.active) child.gameObject.Awaken();
        }
    }

    public void SendMessage(string methodName, object value = null)
    {
        // Unity by default logs an error when no component has the method; here a missing method
        // is skipped silently.
        foreach (var component in components.ToArray()) component.Call(methodName, value);
    }

    public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

    internal void Collect<T>(List<T> found, bool includeInactive)
    {
        if (!includeInactive && !activeInHierarchy) return;
        found.AddRange(components.OfType<T>());
        foreach (var child in transform.children) child.gameObject.Collect(found, includeInactive);
    }

    // An inactive copy with copies of the components and children; references are not remapped.
    internal GameObject Clone(Transform parent)
    {
        var clone = new GameObject(name) { layer = layer, tag = tag, active = parent != null && active };
        clone.transform.SetParent(parent, false);
        clone.transform.localPosition = transform.localPosition;
        clone.transform.localRotation = transform.localRotation;
        foreach (var component in components) clone.components.Add(component.CloneFor(clone));
        foreach (var child in transform.children) child.gameObject.Clone(clone.transform);
        return clone;
    }

    internal void Kill()
    {
        if (destroyed) return;
        foreach (var child in transform.children.ToArray()) child.gameObject.Kill();
        foreach (var component in components)
        {
            if (component.awoken) component.Call("OnDestroy");
            component.destroyed = true;
        }
        transform.SetParent(null);
        destroyed = transform.destroyed = true;
        all.Remove(this);
    }
}

public class Component : Object
{
    internal bool awoken, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        var found = new List<T>();
        gameObject.Collect(found, includeInactive);
        return found.ToArray();
    }

    public T GetComponentInParent<T>()
    {
        for (var t = transform; t != null; t = t.parent)
        {
            var component = t.GetComponent<T>();
            if (component != null) return component;
        }
        return default;
    }

    // Unity finds the message methods by name, private ones too, and logs what they throw.
    internal void Call(string method, object arg = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
    }

    internal Component CloneFor(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        copy.awoken = copy.started = false;
        return copy;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public static void print(object message) => Debug.Log(message);
}

// Stand-in only: what Unity's player loop does. Start before a component's first frame, then
// FixedUpdate, the physics step, Update and LateUpdate (where the engine's parts move); buttons
// and keys are down for one frame.
public static class Host
{
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Tick(null);
        Tick("FixedUpdate");
        Physics.Step(deltaTime);
        Tick("Update");
        Tick("LateUpdate");
        CrossPlatformInputManager.buttonsDown.Clear();
        Input.keysDown.Clear();
    }

    static void Tick(string method)
    {
        var live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
        foreach (var behaviour in live)
        {
            if (!behaviour.enabled || behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) continue;
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            else if (method != null)
            {
                behaviour.Call(method);
            }
        }
    }

    // Unloads the scene: every object is destroyed, and input and contacts are forgotten.
    public static void Unload()
    {
        foreach (var go in GameObject.all.ToArray()) go.Kill();
        Physics.touching.Clear();
        CrossPlatformInputManager.axes.Clear();
    }
}
