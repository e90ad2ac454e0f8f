// Stand-in for the Unity host: the part of the engine that loads scene objects, runs frames and delivers input and physics events. Unity's own API has no such calls; only tests and the example use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine {
  public static class StandIn {
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
    static readonly List<Object> pendingDestroys = new List<Object>();
    const BindingFlags instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>What GUI.Label drew since the last frame.</summary>
    public static readonly IList<(Rect position, string text, Color color)> labels = new List<(Rect, string, Color)>();

    /// <summary>
    /// A scene object as Unity loads it: its serialized fields of a component type or GameObject that are still
    /// null get a blank child object (a few levels deep), serializable classes get an instance and arrays and
    /// lists an empty one, then Awake and OnEnable run. Abstract types and values stay at their defaults:
    /// scene sets what the object needs (set) before Awake.
    /// </summary>
    public static T load<T>(string name = null, Action<T> scene = null) where T : Component {
      var go = new GameObject(name ?? typeof(T).Name, false);
      var component = go.AddComponent<T>();
      foreach (var c in go.components.ToList()) fill(c, go, 6);
      scene?.Invoke(component);
      go.SetActive(true);
      return component;
    }

    /// <summary>Fills one serialized field, as the scene file would.</summary>
    public static void set(object target, string field, object value) => findField(target.GetType(), field).SetValue(target, value);

    /// <summary>One frame: Start, FixedUpdate, the physics step, Update, coroutines, then pending destroys.</summary>
    public static void frame(float deltaTime = 0.02f) {
      flushDestroys();
      Time.deltaTime = deltaTime;
      Time.time += deltaTime;
      Input.down.Clear();
      Input.down.UnionWith(Input.next);
      Input.next.Clear();
      labels.Clear();
      // Coroutines started during this frame resume in the next one.
      var resumed = coroutines.ToList();
      foreach (var b in behaviours().Where(b => !b.started)) {
        b.started = true;
        b.send("Start");
      }
      foreach (var b in behaviours()) b.send("FixedUpdate");
      foreach (var body in objects.Where(o => o.activeInHierarchy && !o.destroyed).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r).ToList())
        body.transform.position += body.velocity * deltaTime;
      foreach (var b in behaviours()) b.send("Update");
      foreach (var c in resumed) {
        if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
        else if (!c.routine.MoveNext()) coroutines.Remove(c);
      }
      flushDestroys();
    }

    /// <summary>A tap on an active object: its click handlers get OnPointerClick.</summary>
    public static void click(GameObject go) {
      if (!go.activeInHierarchy) return;
      foreach (var handler in go.components.OfType<IPointerClickHandler>().ToList()) handler.OnPointerClick(new PointerEventData());
    }

    /// <summary>The key goes down in the next frame.</summary>
    public static void press(KeyCode key) => Input.next.Add(key);

    public static void hold(KeyCode key, bool down) {
      if (down) Input.held.Add(key);
      else Input.held.Remove(key);
    }

    /// <summary>The physics found two colliders overlapping: each side's scripts get OnTriggerEnter2D with the other's collider.</summary>
    public static void trigger(Collider2D a, Collider2D b) {
      foreach (var (self, other) in new[] { (a, b), (b, a) })
        if (self.gameObject.activeInHierarchy)
          foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList()) script.send("OnTriggerEnter2D", other);
    }

    static List<Behaviour> behaviours() =>
      objects.ToList().SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.running).ToList();

    internal static void send(Behaviour target, string message, object[] args) {
      for (var type = target.GetType(); type != typeof(Behaviour); type = type.BaseType) {
        var method = type.GetMethod(message, instance, null, args.Select(a => a.GetType()).ToArray(), null);
        if (method == null) continue;
        if (!target.destroyed) method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        return;
      }
    }

    internal static void destroyLater(Object o) => pendingDestroys.Add(o);

    static void flushDestroys() {
      foreach (var o in pendingDestroys.ToList()) destroy(o);
      pendingDestroys.Clear();
    }

    static void destroy(Object o) {
      if (!o) return;
      if (o is GameObject go) {
        foreach (var child in go.transform.children.ToList()) destroy(child.gameObject);
        foreach (var c in go.components.ToList()) destroy(c);
        go.transform.parent = null;
        objects.Remove(go);
      }
      else if (o is Component c) {
        if (c is Behaviour b && b.awoken) {
          if (c.gameObject.activeInHierarchy) c.deactivate();
          b.send("OnDestroy");
        }
        c.gameObject.components.Remove(c);
      }
      o.destroyed = true;
    }

    static void fill(object target, GameObject owner, int depth) {
      if (depth == 0) return;
      foreach (var field in serializedFields(target.GetType())) {
        if (field.GetValue(target) != null) continue;
        var type = field.FieldType;
        object value = null;
        if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
        else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(type);
        else if (type == typeof(GameObject) || type == typeof(Transform)) {
          var child = placeholder(field.Name, owner);
          value = type == typeof(GameObject) ? (object) child : child.transform;
        }
        else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) {
          var child = placeholder(field.Name, owner);
          value = child.AddComponent(type);
          foreach (var c in child.components.ToList()) fill(c, child, depth - 1);
        }
        else if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute)) &&
                 type.Assembly == typeof(StandIn).Assembly) {
          value = Activator.CreateInstance(type, true);
          fill(value, owner, depth - 1);
        }
        if (value != null) field.SetValue(target, value);
      }
    }

    static GameObject placeholder(string name, GameObject parent) {
      var child = new GameObject(name);
      child.transform.parent = parent.transform;
      return child;
    }

    static IEnumerable<FieldInfo> serializedFields(Type type) {
      for (; type != null && type != typeof(Component) && type != typeof(object); type = type.BaseType)
        foreach (var f in type.GetFields(instance))
          if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
            yield return f;
    }

    static FieldInfo findField(Type type, string name) {
      for (var t = type; t != null; t = t.BaseType)
        if (t.GetField(name, instance) is FieldInfo f) return f;
      throw new ArgumentException($"{type.Name} has no field {name}");
    }
  }
}
