// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): reactive streams and values.
using System;
using System.Collections.Generic;
using System.Linq;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELLib.Reactive {
  public interface ISubscription {
    void unsubscribe();
  }

  public class Subscription : ISubscription {
    Action onUnsubscribe;
    public Subscription(Action onUnsubscribe) { this.onUnsubscribe = onUnsubscribe; }
    public bool isSubscribed => onUnsubscribe != null;

    public void unsubscribe() {
      var f = onUnsubscribe;
      onUnsubscribe = null;
      f?.Invoke();
    }
  }

  public interface IObservable<A> {
    ISubscription subscribe(Action<A> onEvent);
    ISubscription subscribe(Action<A, ISubscription> onEvent);
  }

  public interface IObserver<A> {
    void push(A value);
  }

  public class Observable<A> : IObservable<A> {
    readonly List<(Subscription sub, Action<A, ISubscription> f)> subscribers = new List<(Subscription, Action<A, ISubscription>)>();

    public ISubscription subscribe(Action<A> onEvent) => subscribe((a, _) => onEvent(a));

    public virtual ISubscription subscribe(Action<A, ISubscription> onEvent) {
      Subscription sub = null;
      sub = new Subscription(() => subscribers.RemoveAll(s => s.sub == sub));
      subscribers.Add((sub, onEvent));
      return sub;
    }

    protected void submit(A value) {
      foreach (var (sub, f) in subscribers.ToList())
        if (sub.isSubscribed) f(value, sub);
    }
  }

  public class Subject<A> : Observable<A>, IObserver<A> {
    public void push(A value) => submit(value);
  }

  /// <summary>A value that can change; a new subscriber gets the current value at once.</summary>
  public interface IRxVal<A> : IObservable<A> {
    A value { get; }
  }

  public interface IRxRef<A> : IRxVal<A> {
    new A value { get; set; }
    IRxVal<A> asVal { get; }
  }

  public static class RxRef {
    public static IRxRef<A> a<A>(A initial) => new RxRef<A>(initial);
  }

  class RxRef<A> : Observable<A>, IRxRef<A> {
    A current;
    public RxRef(A initial) { current = initial; }

    public A value {
      get => current;
      set {
        if (EqualityComparer<A>.Default.Equals(current, value)) return;
        current = value;
        submit(value);
      }
    }

    public IRxVal<A> asVal => this;

    public override ISubscription subscribe(Action<A, ISubscription> onEvent) {
      var sub = base.subscribe(onEvent);
      onEvent(current, sub);
      return sub;
    }
  }

  /// <summary>A value computed from other values; onChange tells of their changes.</summary>
  class RxVal<A> : IRxVal<A> {
    readonly Func<A> compute;
    readonly Func<Action, ISubscription> onChange;

    public RxVal(Func<A> compute, Func<Action, ISubscription> onChange) {
      this.compute = compute;
      this.onChange = onChange;
    }

    public A value => compute();

    public ISubscription subscribe(Action<A> onEvent) => subscribe((a, _) => onEvent(a));

    public ISubscription subscribe(Action<A, ISubscription> onEvent) {
      ISubscription sources = null;
      var sub = new Subscription(() => sources?.unsubscribe());
      sources = onChange(() => { if (sub.isSubscribed) onEvent(value, sub); });
      return sub;
    }
  }

  public static class RxValExts {
    public static IRxVal<Option<B>> optFlatMap<A, B>(this IRxVal<Option<A>> source, Func<A, IRxVal<Option<B>>> f) =>
      new RxVal<Option<B>>(
        () => source.value.isSome ? f(source.value.get).value : Option<B>.None,
        changed => {
          ISubscription inner = null;
          var outer = source.subscribe(opt => {
            inner?.unsubscribe();
            inner = null;
            foreach (var a in opt) inner = f(a).subscribe(_ => changed());
            if (inner == null) changed();
          });
          return new Subscription(() => { outer.unsubscribe(); inner?.unsubscribe(); });
        }
      );

    public static IRxVal<Option<A>> extract<A>(this Option<IRxVal<A>> opt) =>
      opt.isSome
        ? new RxVal<Option<A>>(() => opt.get.value.some(), changed => opt.get.subscribe(_ => changed()))
        : RxRef.a(Option<A>.None);
  }
}
