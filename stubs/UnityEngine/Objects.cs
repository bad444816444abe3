// A plain stand-in for the Unity engine: the scene's objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // Clones a GameObject with its children and components, their fields copied and each bound to the clone.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        // A component passed as original fails this cast, while Unity clones its GameObject and
        // returns the copy's matching component.
        var clone = Clone((GameObject)(Object)original, null);
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return (T)(Object)clone;
    }

    static GameObject Clone(GameObject original, Transform parent)
    {
        // Every child clone also gets (Clone) added to its name; Unity adds it only to the root.
        var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
        clone.SetActive(original.activeSelf);
        clone.transform.parent = parent;
        clone.transform.localPosition = original.transform.localPosition;
        clone.transform.localRotation = original.transform.localRotation;
        foreach (var component in original.components)
        {
            var copy = (Component)Activator.CreateInstance(component.GetType());
            for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(copy, field.GetValue(component));
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        foreach (var child in original.transform.children)
            Clone(child.gameObject, clone.transform);
        return clone;
    }

    // The object leaves the scene at the end of the frame.
    public static void Destroy(Object obj) => Host.destroyed.Add((GameObject)obj);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Host.scene.Add(this);
    }

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Transform is kept apart from the component list, so GetComponent&lt;Transform&gt;() gives
    /// null here, unlike Unity.
    /// </summary>
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    /// <summary>
    /// A tag that is not defined gives an empty array here; Unity throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

// An axis-aligned box of this size around its object's position.
public class BoxCollider : Collider
{
    public Vector3 size = new Vector3(1, 1, 1);
}

// Position and rotation are kept relative to the parent, so children follow it.
public class Transform : Component
{
    Transform parentTransform;
    internal readonly List<Transform> children = new();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value + parent.position * -1);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    // A new parent keeps the world position and rotation.
    public Transform parent
    {
        get => parentTransform;
        set
        {
            var (worldPosition, worldRotation) = (position, rotation);
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }
    }

    // In degrees from 0 to 360, the angles that Quaternion.Euler takes.
    public Vector3 eulerAngles
    {
        get
        {
            var q = rotation;
            return new Vector3(Degrees(Math.Asin(2 * (q.w * q.x - q.y * q.z))),
                Degrees(Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y))),
                Degrees(Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z))));
        }
    }

    static float Degrees(double radians) => (float)(radians * 180 / Math.PI + 360) % 360;

    public int childCount => children.Count;
    public void Translate(Vector3 translation) => position = position + rotation * translation;
    public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
}
