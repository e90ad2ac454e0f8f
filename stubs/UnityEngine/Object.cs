// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour, Transform): not Unity, only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
  public class Object {
    string _name;
    internal bool destroyed;

    public virtual string name { get => _name; set => _name = value; }

    public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

    // As in Unity, a destroyed object equals null.
    public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
    public override int GetHashCode() => base.GetHashCode();

    public static void Destroy(Object o) => StandIn.destroyLater(o);

    public static T[] FindObjectsOfType<T>() where T : Object =>
      StandIn.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
  }

  public class ScriptableObject : Object { }

  public class Coroutine {
    internal readonly MonoBehaviour owner;
    internal readonly IEnumerator routine;
    internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
  }

  public enum Space { World, Self }

  public sealed class GameObject : Object {
    internal readonly List<Component> components = new List<Component>();
    public Transform transform { get; }
    public string tag { get; set; } = "Untagged";
    public int layer { get; set; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name) {
      this.name = name;
      transform = (Transform) attach(typeof(Transform));
      StandIn.objects.Add(this);
    }

    internal GameObject(string name, bool active) : this(name) { activeSelf = active; }

    public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

    public Component AddComponent(Type type) {
      foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
        if (!components.Any(req.requiredComponent.IsInstanceOfType)) AddComponent(req.requiredComponent);
      var component = attach(type);
      if (activeInHierarchy) component.activate();
      return component;
    }

    Component attach(Type type) {
      var component = (Component) Activator.CreateInstance(type, true);
      component.gameObject = this;
      components.Add(component);
      return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) {
      if (activeSelf == value) return;
      var was = activeInHierarchy;
      activeSelf = value;
      if (was != activeInHierarchy) activeChanged(value);
    }

    internal void activeChanged(bool active) {
      foreach (var c in components.ToList()) {
        if (active) c.activate();
        else c.deactivate();
      }
      foreach (var child in transform.children.ToList())
        if (child.gameObject.activeSelf) child.gameObject.activeChanged(active);
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal virtual void activate() { }
    internal virtual void deactivate() { }
  }

  public class Behaviour : Component {
    bool _enabled = true;
    internal bool awoken, started;

    public bool enabled {
      get => _enabled;
      set {
        if (_enabled == value) return;
        _enabled = value;
        if (awoken && gameObject.activeInHierarchy) send(value ? "OnEnable" : "OnDisable");
      }
    }

    internal bool running => !destroyed && enabled && gameObject.activeInHierarchy;

    internal override void activate() {
      if (!awoken) { awoken = true; send("Awake"); }
      if (enabled) send("OnEnable");
    }

    internal override void deactivate() {
      if (awoken && enabled) send("OnDisable");
    }

    // Unity's messages: found by name, public or private, on the script's class or its bases.
    internal void send(string message, params object[] args) => StandIn.send(this, message, args);
  }

  public class MonoBehaviour : Behaviour {
    public Coroutine StartCoroutine(IEnumerator routine) {
      var coroutine = new Coroutine(this, routine);
      if (routine.MoveNext()) StandIn.coroutines.Add(coroutine);
      return coroutine;
    }
  }

  public class Transform : Component {
    internal readonly List<Transform> children = new List<Transform>();
    Transform _parent;

    /// <summary>
    /// Position is stored on each transform alone, so moving a parent leaves its children where
    /// they were, unlike Unity, where a child's world position follows its parent.
    /// </summary>
    public Vector3 position { get; set; }
    public Quaternion localRotation { get; set; }

    public Transform parent {
      get => _parent;
      set {
        _parent?.children.Remove(this);
        _parent = value;
        value?.children.Add(this);
      }
    }

    public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

    /// <summary>
    /// relativeTo is ignored and the angles are added one by one to the stored Euler angles, while
    /// Unity composes the turn as a rotation in the given space.
    /// </summary>
    public void Rotate(Vector3 eulers, Space relativeTo) =>
      localRotation = Quaternion.Euler(
        localRotation.eulerAngles.x + eulers.x, localRotation.eulerAngles.y + eulers.y,
        localRotation.eulerAngles.z + eulers.z
      );

    public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);

    /// <summary>
    /// The axis is scaled by the angle and not normalised, so this matches Unity only for a single
    /// unit axis.
    /// </summary>
    public void Rotate(Vector3 axis, float angle) => Rotate(axis * angle, Space.Self);

    // Turns the forward axis toward the point; with the world's up this leaves no roll.
    public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
      // worldUp is ignored and roll is always zero, while Unity turns the up axis toward worldUp.
      var d = worldPosition - position;
      localRotation = Quaternion.Euler(
        -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg,
        Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0
      );
    }
  }
}
