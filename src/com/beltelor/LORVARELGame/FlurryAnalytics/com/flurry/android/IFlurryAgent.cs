/*
 * Declares Flurry event logging by name, with or without string key-value parameters.
 */
using System.Collections.Generic;

namespace com.beltelor.LORVARELGame.FlurryAnalytics.com.flurry.android {
  public interface IFlurryAgent {
    void logEvent(string eventName);
    void logEvent(string eventName, IEnumerable<KeyValuePair<string, string>> parameters);
  }
}
