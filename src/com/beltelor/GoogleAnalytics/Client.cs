/*
 * Declares an analytics client whose Event sends one event, plus marker interfaces used as metric
 * and dimension keys.
 */
using System.Collections.Generic;

namespace com.beltelor.GoogleAnalytics {
  /** A Google Analytics client. */
  public interface Client {
    /// <summary>
    /// Every argument has a default, so callers name only the ones they set.
    /// </summary>
    void Event(
      string category = null, string action = null, string label = null, int? value = null,
      IDictionary<IMetric, uint> metricValues = null, IDictionary<IDimension, string> dimensionValues = null
    );
  }

  public interface IMetric { }

  public interface IDimension { }
}
