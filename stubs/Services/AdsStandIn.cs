// Stand-in for the ad networks, which are not rebuilt: an incentivized video is always available and counts as watched; no interstitial, banner or offerwall network.
using com.beltelor.LORVARELGame.AdNetworks;
using com.beltelor.LORVARELGame.Offerwalls;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using com.beltelor.LORVARELLib.Reactive;

namespace Services {
  public class AdsStandIn : LORVARELAds {
    public Future<Option<AdNetwork>> showInterstitial(string analyticsScreenName) {
      Log.info($"Ads: no interstitial network on {analyticsScreenName}");
      return Future<Option<AdNetwork>>.successful(Option<AdNetwork>.None);
    }

    public IRxVal<bool> interstitialLoading { get; } = RxRef.a(false);
    public readonly IRxRef<bool> incentivizedAdAvailable = RxRef.a(true);
    IRxVal<bool> LORVARELAds.incentivizedAdAvailable => incentivizedAdAvailable;

    public Option<IncentivizedAdResult> showIncentivized(string analyticsScreenName) {
      Log.info($"Ads: incentivized video watched on {analyticsScreenName}");
      return new IncentivizedAdResult(Future<bool>.successful(true)).some();
    }

    public bool bannerLoaded => false;
    public IRxVal<Option<AdNetwork>> bannerShowing { get; } = RxRef.a(Option<AdNetwork>.None);
    public Option<AdNetwork> showBanner(string analyticsScreenName) => Option<AdNetwork>.None;
    public void hideBanner() { }

    public bool networkInitialized(AdNetwork network) => false;
    public void suicide() => suicided = true;
    public bool suicided { get; private set; }

    public AdNetworkSignals signals { get; } = new AdNetworkSignals();
    public Future<Option<LORVARELOfferwall>> offerwall { get; } = Future<Option<LORVARELOfferwall>>.successful(Option<LORVARELOfferwall>.None);
  }
}
