/*
 * Implements the Client type with empty bodies, so every session, event, screen-view and item call
 * is accepted and discarded without sending anything.
 */
using System.Collections.Generic;

namespace com.beltelor.GoogleAnalytics {
  /** Does nothing when passed Google Analytics calls. */
  public class ClientNoOpImpl : Client {
    public void SessionStart() {}
    public void SessionEnd() {}

    /// <summary>
    /// All arguments default to null, so callers may leave out any of them.
    /// </summary>
    public void Event(
      string category = null, string action = null, string label = null, int? value = null,
      IDictionary<IMetric, uint> metricValues = null, IDictionary<IDimension, string> dimensionValues = null
    ) {}

    public void AppView(string screenName) {}

    public void Item(
      string name, float? price = null, int? quantity = null, string code = null,
      string category = null, string currencyCode = null
    ) {}
  }
}
