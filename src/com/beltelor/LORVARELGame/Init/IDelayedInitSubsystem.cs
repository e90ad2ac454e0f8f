/*
 * Extends the try-init contract with a Future that yields the same type.
 */
using com.beltelor.LORVARELLib.Concurrent;

namespace com.beltelor.LORVARELGame.Init {
  public interface IDelayedInitSubsystem<A> : ITryInitSubsystem<A> {
    Future<A> future { get; }
  }
}
