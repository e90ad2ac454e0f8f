namespace com.beltelor.LORVARELGame.Analytics {
  /** Anything that can be reported to analytics. */
  public interface IAnalyticsEvent {
  }

  /** Analytics data that can be converted to Google Analytics hits. */
  public interface IConvertableToGA {
  }

  /** The data an event sends to Crunchy. */
  public class CrunchyData {
  }

  /**
   * The double-coins incentivized button was considered: allowed tells whether an ad could be
   * offered.
   */
  public class AE_LORVARELAds_IncentivizedButtonRender : IAnalyticsEvent {
    public readonly bool allowed;
    public readonly string screenName;

    public AE_LORVARELAds_IncentivizedButtonRender(bool allowed, string screenName) {
      this.allowed = allowed;
      this.screenName = screenName;
    }

    public override string ToString() =>
      $"{nameof(AE_LORVARELAds_IncentivizedButtonRender)}[{nameof(allowed)}: {allowed}, {nameof(screenName)}: {screenName}]";
  }
}
