/*
 * Two implementations of LORVARELAds that show no ads themselves. LorvarelAdsNoOpImpl answers
 * every show or start request with false and reports itself as already suicided.
 * LorvarelAdsLoggerImpl answers the same requests with true. Both report no incentivized network,
 * so showIncentivized returns none and callers never get a reward future.
 */
using System.Diagnostics;
using com.beltelor.LORVARELGame.AdNetworks;
using com.beltelor.LORVARELGame.Config;
using com.beltelor.LORVARELGame.Offerwalls;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using Debug=UnityEngine.Debug;

public class LorvarelAdsNoOpImpl : LORVARELAds {
    // ReSharper disable UnusedParameter.Local
    public LorvarelAdsNoOpImpl(LORVARELConfig config) {
        // This is the class's only side effect: the config goes to BatchAdNet.applyNoOp, and every
        // other member returns a constant.
        BatchAdNet.applyNoOp(config);
    }

    public bool showStartInterstitial() { return false; }
    public bool showQuitInterstitial() { return false; }
    public bool startMidgameInterstitials() { return false; }
    public void stopMidgameInterstitials() {}

    public bool showInterstitial() { return false; }

    public Option<AdNetwork> isIncentivizedAvailable() => F.none<AdNetwork>();
    public Option<Future<bool>> showIncentivized() => F.none<Future<bool>>();
    public Option<Future<bool>> showIncentivized(AdNetwork network) => F.none<Future<bool>>();

    public bool showBanner() { return false; }
    public void hideBanner() {}
    
    public bool networkInitialized(AdNetwork network) => false;
    public void suicide() {}
    /// <summary>
    /// This is true from construction, so suicide() has nothing left to change.
    /// </summary>
    public bool suicided => true;
    public bool interstitialShowing => false;
    // ReSharper restore UnusedParameter.Local
}

/// <summary>
/// Reports success for show calls and treats every network as initialized without calling any ad
/// network, yet interstitialShowing stays false even after showInterstitial returns true.
/// </summary>
public class LorvarelAdsLoggerImpl : LORVARELAds {
    public LorvarelAdsLoggerImpl() { }
    public bool showStartInterstitial() { return true; }
    public bool showQuitInterstitial() { return true; }
    public bool startMidgameInterstitials() { return true; }
    public void stopMidgameInterstitials() {}
    public bool showInterstitial() { return true; }

    public Option<AdNetwork> isIncentivizedAvailable() => F.none<AdNetwork>();
    public Option<Future<bool>> showIncentivized() => F.none<Future<bool>>();
    public Option<Future<bool>> showIncentivized(AdNetwork network) => F.none<Future<bool>>();

    public bool showBanner() { return true; }
    public void hideBanner() {}
    
    public bool networkInitialized(AdNetwork network) => true;
    /// <summary>
    /// suicided starts false and becomes true only here; networkInitialized keeps returning true
    /// afterwards.
    /// </summary>
    public void suicide() { suicided = true; }
    public bool suicided { get; private set; }
    public bool interstitialShowing => false;
}
