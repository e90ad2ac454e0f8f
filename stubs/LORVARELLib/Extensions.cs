// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): its extension methods, written from the game's calls.
using System;

namespace com.beltelor.LORVARELLib.Extensions {
  public static class ArrayExts {
    public static B[] map<A, B>(this A[] array, Func<A, B> f) => Array.ConvertAll(array, a => f(a));
  }
}
