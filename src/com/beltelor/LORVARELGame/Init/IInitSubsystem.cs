/*
 * Declares a try-init call that returns an optional value, plus a separate initialize call that
 * returns nothing.
 */
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Init {
  public interface ITryInitSubsystem<A> {
    Option<A> tryInit();
  }

  public interface IRocqAnalytics {
    void initialize();
  }
}
