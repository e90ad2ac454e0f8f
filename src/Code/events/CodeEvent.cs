using UnityEngine;

namespace Code.events {
  /// <summary>
  /// A callback set up in the scene; onEvent runs it.
  /// </summary>
  public abstract class CodeEvent : MonoBehaviour {
    public abstract void onEvent();
  }

  public static class CodeEventExts {
    public static void invoke(this CodeEvent[] events) {
      foreach (var e in events) e.onEvent();
    }
  }
}
