// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): its extension methods, written from the game's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using com.beltelor.LORVARELLib.Components;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;

namespace com.beltelor.LORVARELLib.Extensions {
  public static class ArrayExts {
    public static B[] map<A, B>(this A[] array, Func<A, B> f) => Array.ConvertAll(array, a => f(a));
  }

  public static class ObjectExts {
    public static Option<A> opt<A>(this A a) where A : class => a == null ? Option<A>.None : a.some();
  }

  public static class StringExts {
    public static bool isEmpty(this string s) => s.Length == 0;

    /// <summary>Joins with the separator, leaving out an empty side.</summary>
    public static string joinOpt(this string s, string joined, string separator) =>
      string.IsNullOrEmpty(joined) ? s : string.IsNullOrEmpty(s) ? joined : s + separator + joined;
  }

  public static class IEnumerableExts {
    public static Option<A> find<A>(this IEnumerable<A> enumerable, Func<A, bool> predicate) {
      foreach (var a in enumerable) if (predicate(a)) return a.some();
      return Option<A>.None;
    }

    public static IEnumerable<A> Concat<A>(this IEnumerable<A> enumerable, A a) => enumerable.Concat(new[] { a });
  }

  public static class RandomExts {
    public static float nextFloat(this System.Random random, float from, float to) =>
      from + (float) random.NextDouble() * (to - from);
  }

  public static class GameObjectExts {
    /// <summary>Taps on the object.</summary>
    public static Reactive.IObservable<Unit> uiClick(this GameObject go) {
      var forwarder = go.GetComponent<UIClickForwarder>();
      return (forwarder ? forwarder : go.AddComponent<UIClickForwarder>()).onClick;
    }
  }
}
