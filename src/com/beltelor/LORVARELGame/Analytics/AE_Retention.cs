/*
 * Builds a "retention" analytics event whose data map holds the first bootup time and, when known,
 * the last bootup time, each turned into text through secondsFromNow.
 */
using System;
using System.Collections.Generic;
using com.beltelor.LORVARELLib.Data.typeclasses;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Analytics {
  public class AE_Retention : ICrunchyEvent, IAnalyticsEvent {
    private readonly DateTime firstBootupTime;
    private readonly Option<DateTime> lastBootupTime;
    
    public AE_Retention(DateTime firstBootupTime, Option<DateTime> lastBootupTime) {
      this.firstBootupTime = firstBootupTime;
      this.lastBootupTime = lastBootupTime;
    }

    /// <summary>
    /// Rebuilt on every read, so the seconds are measured when the property is accessed rather than
    /// when the event was constructed.
    /// </summary>
    public CrunchyData crunchy =>
      new CrunchyData("retention", 
        new Dictionary<string, string>().addAnd("first_bootup", Str.s(firstBootupTime.secondsFromNow()))
        .addOptAnd("last_bootup", lastBootupTime.map(d => Str.s(d.secondsFromNow())))
      );
  }
}
