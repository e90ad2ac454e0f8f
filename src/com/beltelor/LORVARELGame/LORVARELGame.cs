using com.beltelor.GoogleAnalytics;
using com.beltelor.LORVARELGame.AdNetworks;

namespace com.beltelor.LORVARELGame {
  /// <summary>
  /// The running game's services: the Google Analytics client and the ads.
  /// </summary>
  public class LORVARELGame {
    public static LORVARELGame instance { get; private set; }

    public readonly Client analytics;
    public readonly LORVARELAds ads;

    LORVARELGame(Client analytics, LORVARELAds ads) {
      this.analytics = analytics;
      this.ads = ads;
    }

    public static LORVARELGame init(Client analytics, LORVARELAds ads) =>
      instance = new LORVARELGame(analytics, ads);
  }
}
