// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): its data types.
using System;

namespace com.beltelor.LORVARELLib.Data {
  public struct Duration {
    public readonly float seconds;
    public Duration(float seconds) { this.seconds = seconds; }
  }

  public struct Percentage {
    public readonly float value;
    public Percentage(float value) { this.value = value; }
  }

  public static class DurationExts {
    public static Duration seconds(this float seconds) => new Duration(seconds);
  }
}

namespace com.beltelor.LORVARELLib.Data {
  /// <summary>A scene chosen in the inspector.</summary>
  [Serializable]
  public class RuntimeSceneRef {
    [UnityEngine.SerializeField] string _sceneName;
    public string sceneName => _sceneName;
  }

  /// <summary>A folder chosen in the inspector.</summary>
  [Serializable]
  public class RuntimeFolderRef {
  }
}
