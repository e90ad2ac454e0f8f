using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using com.beltelor.GoogleAnalytics;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Analytics {
  public interface INamedAnalyticsEvent : IAnalyticsEvent {
    string eventName { get; }
  }

  public interface LORVARELAnalytics {
    /// <summary>
    /// skipWhitelist and onCrunchySuccess are optional; onCrunchySuccess may be null when no
    /// callback is wanted.
    /// </summary>
    void report(IAnalyticsEvent data, bool skipWhitelist = false, Action onCrunchySuccess = null);
  }

  #region Interface

  /** Send data to Crunchy */
  public interface ICrunchyEvent : IAnalyticsEvent {
    CrunchyData crunchy { get; }
  }

  /** Denotes that your analytics data object can be converted to flurry event */
  public interface IFlurryEvent : INamedAnalyticsEvent {
    IDictionary<string, string> flurryParams();
  }

  /** Denotes that your analytics data object can be converted to multiple flurry events */
  public interface IFlurryEvents : IAnalyticsEvent {
    /// <summary>
    /// Lets one data object fan out into several Flurry events instead of a single IFlurryEvent.
    /// </summary>
    ImmutableList<IFlurryEvent> flurryEvents { get; }
  }

  /** Denotes that your analytics data object can be converted to firebase event */
  public interface IFirebaseEvent : INamedAnalyticsEvent {
    /// <summary>
    /// Each parameter value is exactly one of string, long or double.
    /// </summary>
    IDictionary<string, OneOf<string, long, double>> firebaseParams();
  }

  /** Denotes that your analytics data object can be converted to GA event */
  public interface IConvertableToGAEvent : IConvertableToGA {
    GAEvent toGA();
  }

  /** Denotes that your analytics data object can be converted to GA events */
  public interface IConvertableToGAEvents : IConvertableToGA {
    IEnumerable<GAEvent> toGA();
  }

  /** Denotes that your analytics data object can be converted to GA timings event */
  public interface IConvertableToGATiming : IConvertableToGA {
    /// <summary>
    /// Has the same method name as IConvertableToGAEvent.toGA, so a type implementing both needs
    /// explicit interface implementation.
    /// </summary>
    GATiming toGA();
  }

  /** Denotes that your analytics data object can be converted to GA timings event */
  public interface IConvertableToGATimings : IConvertableToGA {
    IEnumerable<GATiming> toGA();
  }

  /** Denotes that your analytics data object can be converted to GA app view event */
  public interface IConvertableToGAAppView : IConvertableToGA {
    GAAppView toGA();
  }

  #endregion
}
