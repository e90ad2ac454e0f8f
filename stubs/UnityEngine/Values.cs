// Stand-in for the Unity engine's value types and static helpers (vectors, colours, Mathf, Random, Time, Input): not Unity.
using System.Collections.Generic;

namespace UnityEngine {
  public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public float magnitude => Mathf.Sqrt(x * x + y * y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public override string ToString() => $"({x:0.0}, {y:0.0})";
  }

  public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new Vector3(0, 1, 0);
    public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
  }

  // Held as Euler angles in degrees, each in [0, 360).
  public struct Quaternion {
    public Vector3 eulerAngles { get; private set; }
    public static Quaternion Euler(float x, float y, float z) =>
      new Quaternion { eulerAngles = new Vector3(wrap(x), wrap(y), wrap(z)) };
    static float wrap(float angle) => (angle % 360 + 360) % 360;
  }

  public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color Lerp(Color from, Color to, float t) => new Color(
      Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t)
    );
    public override string ToString() => $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})";
  }

  public struct Rect {
    public float x { get; set; }
    public float y { get; set; }
    public float width { get; set; }
    public float height { get; set; }
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
  }

  public static class Mathf {
    public const float Rad2Deg = 57.29578f;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
    public static int RoundToInt(float f) => (int) System.Math.Round(f);
    public static int FloorToInt(float f) => (int) System.Math.Floor(f);
    public static float Sqrt(float f) => (float) System.Math.Sqrt(f);
    public static float Atan2(float y, float x) => (float) System.Math.Atan2(y, x);
  }

  public static class Random {
    static readonly System.Random random = new System.Random();
    /// <summary>
    /// value and the float Range stay below their upper end here, since NextDouble is below 1;
    /// Unity's include it.
    /// </summary>
    public static float value => (float) random.NextDouble();
    public static float Range(float min, float max) => min + (max - min) * value;
    public static int Range(int min, int max) => random.Next(min, max);
  }

  public static class Time {
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
  }

  public enum KeyCode { Escape, RightArrow }

  public static class Input {
    internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(),
      next = new HashSet<KeyCode>();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
  }
}
