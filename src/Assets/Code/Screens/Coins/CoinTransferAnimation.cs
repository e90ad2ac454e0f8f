/*
 * Flies coins from a parent toward a target that may move, reusing game objects from a pool the
 * caller owns. Each coin gets a FlyingCoin component that moves it every frame. On arrival the
 * component removes itself, plays the sound and returns the coin to the pool.
 */
using System;
using System.Collections.Generic;
using Assets.Code.DI.Loaded;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace Assets.Code.Screens.Coins {
  public static class CoinTransferAnimation {
    /// <summary>
    /// Sends count coins from parent to target; they land one after another until duration ends,
    /// each playing sound, and go back to the pool.
    /// </summary>
    public static void spawnNewCoins(
      int count, float duration, Option<Audio> sound, Transform parent, Stack<GameObject> pool, Func<Vector3> target
    ) {
      for (var i = 0; i < count; i++) {
        var coin = pool.Count > 0 ? pool.Pop() : new GameObject("coin");
        coin.transform.parent = parent;
        coin.transform.position = parent.position;
        coin.SetActive(true);
        // Landing times are spread evenly: count 4 with duration 2 gives 0.5, 1, 1.5 and 2 s, so
        // the last coin lands at duration. A count of 0 spawns nothing.
        coin.AddComponent<FlyingCoin>().init(duration * (i + 1) / count, target, () => {
          foreach (var s in sound) s.play(1f);
          coin.SetActive(false);
          pool.Push(coin);
        });
      }
    }

    class FlyingCoin : MonoBehaviour {
      Vector3 from;
      float flight, elapsed;
      Func<Vector3> target;
      Action onLanded;

      public void init(float flight, Func<Vector3> target, Action onLanded) {
        from = transform.position;
        this.flight = flight;
        this.target = target;
        this.onLanded = onLanded;
      }

      void Update() {
        elapsed += Time.deltaTime;
        // target() is read every frame so coins follow a moving counter. Lerp clamps its factor at
        // 1, so a frame that overshoots puts the coin exactly on the target.
        transform.position = Vector3.Lerp(from, target(), elapsed / flight);
        if (elapsed < flight) return;
        // Only the component is destroyed, so a reused coin gets a new FlyingCoin the next time.
        Destroy(this);
        onLanded();
      }
    }
  }
}
