/*
 * Declares the ad contract: interstitial, incentivized and banner shows each take an analytics
 * screen name, while loading, availability and banner state are exposed as reactive values
 * alongside per-network status, signals and an offerwall that arrives later.
 */
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;

namespace com.beltelor.LORVARELGame.AdNetworks {
  public delegate void TryCacheInterstitialFn();

  /// <summary>
  /// The Option is known at call time, while the bool inside the Future arrives later.
  /// </summary>
  public delegate Option<Future<bool>> ShowIncentivizedFn();

  public delegate Future<bool> ShowInterstitialFn();

  public interface LORVARELAds {
    #region Interstitials

    Future<Option<AdNetwork>> showInterstitial(string analyticsScreenName);

    IRxVal<bool> interstitialLoading { get; }

    #endregion

    #region Incentivized

    IRxVal<bool> incentivizedAdAvailable { get; }

    Option<IncentivizedAdResult> showIncentivized(string analyticsScreenName);

    #endregion

    #region Banner

    bool bannerLoaded { get; }
    IRxVal<Option<AdNetwork>> bannerShowing { get; }
    Option<AdNetwork> showBanner(string analyticsScreenName);
    void hideBanner();

    #endregion

    #region Status

    bool networkInitialized(AdNetwork network);

    void suicide();
    bool suicided { get; }

    #endregion

    AdNetworkSignals signals { get; }

    Future<Option<Offerwalls.LORVARELOfferwall>> offerwall { get; }
  }
}
