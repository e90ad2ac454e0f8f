using System;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;

namespace Assets.Code.Utils {
  /// <summary>
  /// Moves a number linearly from its value now to a target over duration seconds, then runs
  /// onDone.
  /// </summary>
  public class LinearTweenData {
    public readonly float duration = 1;
    public readonly Action onDone;
    readonly IRxRef<int> target;
    readonly int from, to;
    float elapsed;

    public LinearTweenData(IRxRef<int> target, int to, Action onDone) {
      this.target = target;
      this.to = to;
      this.onDone = onDone;
      from = target.value;
    }

    /// <summary>
    /// Moves the number on by deltaTime; true once it has reached the target.
    /// </summary>
    public bool advance(float deltaTime) {
      elapsed += deltaTime;
      target.value = Mathf.RoundToInt(Mathf.Lerp(from, to, elapsed / duration));
      return elapsed >= duration;
    }
  }
}
