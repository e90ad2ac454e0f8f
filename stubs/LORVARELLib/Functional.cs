// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): its functional core, written from the game's calls.
using System;
using System.Collections.Generic;

namespace System {
  public struct Tpl<P1, P2> {
    public readonly P1 _1;
    public readonly P2 _2;
    public Tpl(P1 p1, P2 p2) { _1 = p1; _2 = p2; }
  }
}

namespace com.beltelor.LORVARELLib.Functional {
  public struct Unit { }

  public struct Option<A> {
    readonly A value;
    public readonly bool isSome;

    public Option(A value) {
      this.value = value;
      isSome = true;
    }

    public static Option<A> None => new Option<A>();

    public A get => isSome ? value : throw new InvalidOperationException($"get on None of {typeof(A).Name}");

    public Option<B> map<B>(Func<A, B> f) => isSome ? new Option<B>(f(value)) : Option<B>.None;
    public A getOrElse(A orElse) => isSome ? value : orElse;
    public A getOrElse(Func<A> orElse) => isSome ? value : orElse();

    public IEnumerator<A> GetEnumerator() {
      if (isSome) yield return value;
    }

    public override string ToString() => isSome ? $"Some({value})" : "None";
  }

  public struct Either<A, B> {
    readonly A left;
    readonly B right;
    readonly bool isLeft;

    public Either(A left) : this() { this.left = left; isLeft = true; }
    public Either(B right) : this() { this.right = right; }

    public void voidFold(Action<A> onLeft, Action<B> onRight) {
      if (isLeft) onLeft(left);
      else onRight(right);
    }
  }

  public struct OneOf<A, B, C> { }

  public static class F {
    public static Option<A> none<A>() => Option<A>.None;
    public static Option<A> some<A>(this A a) => new Option<A>(a);
    public static Unit unit => new Unit();
  }
}
