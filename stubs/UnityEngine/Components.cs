// Stand-in for the Unity engine's built-in components and settings (rendering, lights, particles, audio, 2D physics, GUI): not Unity. Nothing is drawn or heard; each records what it was asked to do.
using System;

namespace UnityEngine {
  public class Shader : Object { }
  public class Sprite : Object { }
  public class AudioClip : Object { }
  public class Material : Object {
    public Shader shader { get; set; }
  }

  public class Renderer : Component {
    /// <summary>
    /// Here the first read of material makes a new Material with no shader, while Unity's
    /// renderer.material copies the renderer's shared material.
    /// </summary>
    Material _material;
    public bool enabled { get; set; } = true;
    // Each renderer gets its own copy of the material on first use.
    public Material material => _material ?? (_material = new Material());
  }

  public class SpriteRenderer : Renderer {
    public Color color { get; set; } = new Color(1, 1, 1);
  }

  public class Camera : Behaviour {
    public static Camera main {
      get {
        foreach (var go in StandIn.objects)
          if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera camera && camera.enabled) return camera;
        return null;
      }
    }
  }

  public class Light : Behaviour {
    public float intensity { get; set; } = 1;
    public Color color { get; set; } = new Color(1, 1, 1);
  }

  public class ParticleSystem : Component {
    bool emissionEnabled = true;
    public bool isPlaying { get; private set; }
    public EmissionModule emission => new EmissionModule(this);
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;

    // A handle: writing through a copy changes the particle system.
    public struct EmissionModule {
      readonly ParticleSystem system;
      internal EmissionModule(ParticleSystem system) { this.system = system; }
      public bool enabled { get => system.emissionEnabled; set => system.emissionEnabled = value; }
    }
  }

  public enum FogMode { Linear, Exponential, ExponentialSquared }

  public static class RenderSettings {
    public static Color fogColor { get; set; }
    public static FogMode fogMode { get; set; }
    public static float fogDensity { get; set; }
    public static float fogStartDistance { get; set; }
    public static float fogEndDistance { get; set; }
  }

  public class GUIStyleState {
    public Color textColor { get; set; }
  }

  public class GUIStyle {
    public GUIStyleState normal { get; } = new GUIStyleState();
  }

  public static class GUI {
    public static void Label(Rect position, string text, GUIStyle style) =>
      StandIn.labels.Add((position, text, style.normal.textColor));
  }

  public class AudioSource : Behaviour {
    public AudioClip clip { get; set; }
    public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
    public float volume { get; set; } = 1;
    public float pitch { get; set; } = 1;
    public bool loop { get; set; }
    public bool isPlaying { get; private set; }
    public double scheduledAt { get; private set; }
    public void Play() => isPlaying = true;
    /// <summary>
    /// This marks the source playing at once and only records the time, unlike Unity, where
    /// playback waits until the audio clock reaches that time.
    /// </summary>
    public void PlayScheduled(double time) { scheduledAt = time; isPlaying = true; }
    public void Stop() => isPlaying = false;
  }

  public static class AudioSettings {
    /// <summary>
    /// Here the audio clock is Time.time; in Unity dspTime is kept by the audio system and runs
    /// apart from Time.time.
    /// </summary>
    public static double dspTime => Time.time;
  }

  public class Collider2D : Behaviour { }

  // Its velocity moves its object's transform each frame.
  public class Rigidbody2D : Component {
    public Vector2 velocity { get; set; }
  }

  [AttributeUsage(AttributeTargets.Field)]
  public class SerializeField : Attribute { }

  [AttributeUsage(AttributeTargets.Field)]
  public class HeaderAttribute : Attribute {
    public HeaderAttribute(string header) { }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public class RequireComponent : Attribute {
    public readonly Type requiredComponent;
    public RequireComponent(Type type) { requiredComponent = type; }
  }
}

namespace UnityEngine.Audio {
  public class AudioMixerGroup : Object { }
  public class AudioMixerSnapshot : Object { }
}

namespace UnityEngine.Serialization {
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
  public class FormerlySerializedAsAttribute : Attribute {
    public FormerlySerializedAsAttribute(string oldName) { }
  }
}

namespace UnityEngine.Events {
  [Serializable]
  public class UnityEvent {
    Action listeners = () => { };
    // The scene's listeners; a scene file fills them in Unity.
    public void AddListener(Action call) => listeners += call;
    public void Invoke() => listeners();
  }
}

namespace UnityEngine.EventSystems {
  public class PointerEventData { }

  public interface IPointerClickHandler {
    void OnPointerClick(PointerEventData eventData);
  }
}

namespace UnityEngine.UI {
  public class Image : Behaviour { }

  public class Text : Behaviour {
    public string text { get; set; }
  }
}
