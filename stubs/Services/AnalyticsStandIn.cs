// Stand-in for the analytics backends, which are not rebuilt: keeps each reported event in a list and logs it.
using System;
using System.Collections.Generic;
using com.beltelor.LORVARELGame.Analytics;
using com.beltelor.LORVARELLib.Logger;

namespace Services {
  public class AnalyticsStandIn : LORVARELAnalytics {
    public readonly List<IAnalyticsEvent> events = new List<IAnalyticsEvent>();

    public void report(IAnalyticsEvent data, bool skipWhitelist = false, Action onCrunchySuccess = null) {
      events.Add(data);
      Log.info($"Analytics: {data}");
    }
  }
}
