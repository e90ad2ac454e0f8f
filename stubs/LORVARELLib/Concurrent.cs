// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): futures, delays on the engine's frames, time scales and intervals.
using System;
using System.Collections;
using System.Collections.Generic;
using com.beltelor.LORVARELLib.Data;
using UnityEngine;

namespace com.beltelor.LORVARELLib.Concurrent {
  /// <summary>A value that may come later; callbacks run once it is there.</summary>
  public sealed class Future<A> {
    A value;
    bool completed;
    Action<A> listeners = _ => { };

    public static Future<A> successful(A value) {
      var future = new Future<A>();
      future.complete(value);
      return future;
    }

    public void complete(A value) {
      if (completed) throw new InvalidOperationException("Future completed twice");
      this.value = value;
      completed = true;
      listeners(value);
    }

    public void onComplete(Action<A> f) {
      if (completed) f(value);
      else listeners += f;
    }
  }

  public enum TimeScale { Gameplay }

  public static class TimeScaleExts {
    public static float now(this TimeScale timeScale) => Time.time;
  }

  public static class ASync {
    static MonoBehaviour host;

    /// <summary>Runs the action once the engine's frames have moved the time on by seconds.</summary>
    public static Coroutine WithDelay(float seconds, Action action) {
      if (!host) host = new GameObject("ASync").AddComponent<MonoBehaviour>();
      return host.StartCoroutine(delay(Time.time + seconds, action));
    }

    static IEnumerator delay(float at, Action action) {
      while (Time.time < at) yield return null;
      action();
    }
  }

  /// <summary>The share of the duration that has passed, once a frame, ending with 1.</summary>
  public class CoroutineInterval : IEnumerable<Percentage> {
    readonly Duration duration;
    readonly TimeScale timeScale;

    public CoroutineInterval(Duration duration, TimeScale timeScale) {
      this.duration = duration;
      this.timeScale = timeScale;
    }

    public IEnumerator<Percentage> GetEnumerator() {
      var start = timeScale.now();
      float passed;
      while ((passed = timeScale.now() - start) < duration.seconds) yield return new Percentage(passed / duration.seconds);
      yield return new Percentage(1);
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
