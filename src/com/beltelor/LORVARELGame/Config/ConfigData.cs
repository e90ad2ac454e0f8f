/*
 * Immutable settings records for advertising networks and for interstitial timing. Most are
 * structs whose readonly fields are set once by a constructor. Every type except AppLovinCfg
 * overrides ToString to print all of its fields. Nothing here validates or parses values: callers
 * build the records and other code reads the fields. Optional settings use Option<T>, so an absent
 * value stays distinct from an empty or zero one. InterstitialsCfg nests its Manual and Midgame
 * settings and holds an AdNetworkEmitter next to its timing numbers.
 */
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;
using StartApp;

namespace com.beltelor.LORVARELGame.Config {
  /// <summary>
  /// As a struct, default(AdmobCfg) leaves the three id strings null; only the constructor sets all
  /// four fields.
  /// </summary>
  public struct AdmobCfg {
    public readonly string publisherId, interstitialId, bannerId;
    /// <summary>
    /// Option keeps a missing child-directed setting distinct from an explicit false.
    /// </summary>
    public readonly Option<bool> childDirected;

    public AdmobCfg(
      string publisherId, string interstitialId, string bannerId, 
      Option<bool> childDirected
    ) {
      this.publisherId = publisherId;
      this.interstitialId = interstitialId;
      this.bannerId = bannerId;
      this.childDirected = childDirected;
    }

    /// <summary>
    /// Unlike most records here, the text has no type-name prefix, so it shows only the field list.
    /// </summary>
    public override string ToString() {
      return 
        $"publisherId: {publisherId}, interstitialId: {interstitialId}, " +
        $"bannerId: {bannerId}, childDirected: {childDirected}";
    }
  }

  public struct AdBuddizCfg {
    public readonly string publisherKey;

    public AdBuddizCfg(string publisherKey) {
      this.publisherKey = publisherKey;
    }

    /// <summary>
    /// Prints the publisher key in full, as the other overrides here print their ids.
    /// </summary>
    public override string ToString() =>
      $"AdBuddiz[publisherKey: {publisherKey}]";
  }

  public struct ApplifierCfg {
    public readonly string gameId, zoneId, incZoneId, incRewardKey;

    /// <summary>
    /// Takes gameId, zoneId, incZoneId, incRewardKey in that order; the body assigns them in
    /// reverse, which changes nothing since each goes to its own field.
    /// </summary>
    public ApplifierCfg(
      string gameId, string zoneId, string incZoneId, string incRewardKey
    ) {
      this.incRewardKey = incRewardKey;
      this.incZoneId = incZoneId;
      this.zoneId = zoneId;
      this.gameId = gameId;
    }

    public override string ToString() =>
      $"Applifier[gameId: {gameId}, zoneId: {zoneId}, incZoneId: {incZoneId}, "+
      $"incRewardKey: {incRewardKey}]";
  }

  /// <summary>
  /// With no ToString override, printing this record gives only the default struct text (the type
  /// name), not the SDK key.
  /// </summary>
  public struct AppLovinCfg {
    public readonly string sdkKey;

    public AppLovinCfg(string sdkKey) {
      this.sdkKey = sdkKey;
    }
  }

  public struct ChartboostCfg {
    public readonly string appId;
    public readonly string appSignature;

    public ChartboostCfg(string appId, string appSignature) {
      this.appId = appId;
      this.appSignature = appSignature;
    }

    /// <summary>
    /// The app signature appears in the printed text together with the app id.
    /// </summary>
    public override string ToString() =>
      $"Chartboost[appId: {appId}, appSignature: {appSignature}]";
  }

  public struct RevMobCfg {
    public readonly string appId;
    /// <summary>
    /// UnityEngine Rect is a struct, so both banner areas are copied into this record and later
    /// changes to the caller's Rect values do not affect it.
    /// </summary>
    public readonly Rect topBannerRect, bottomBannerRect;

    public RevMobCfg(string appId, Rect topBannerRect, Rect bottomBannerRect) {
      this.appId = appId;
      this.topBannerRect = topBannerRect;
      this.bottomBannerRect = bottomBannerRect;
    }

    public override string ToString() =>
      $"RevMob[appId: {appId}, topBannerRect: {topBannerRect}, "+
      $"bottomBannerRect: {bottomBannerRect}]";
  }

  public struct VungleCfg {
    public readonly string appId;
    public readonly bool displayCloseButton;

    public VungleCfg(string appId, bool displayCloseButton) {
      this.appId = appId;
      this.displayCloseButton = displayCloseButton;
    }

    public override string ToString() =>
      $"Vungle[appId: {appId}, displayCloseButton: {displayCloseButton}]";
  }

  public struct AdColonyCfg {
    public readonly string appId, zoneId;

    public AdColonyCfg(string appId, string zoneId) {
      this.appId = appId;
      this.zoneId = zoneId;
    }

    public override string ToString() =>
      $"AdColony[appId: {appId}, zoneId: {zoneId}]";
  }

  public struct InMobiCfg {
    public readonly string appId, incentivizedAppId;
    public readonly Option<string> bannerAppId;
    /// <summary>
    /// Stored as given; no range check happens here, so zero or negative values pass through.
    /// </summary>
    public readonly int bannerRefreshInterval;

    /// <summary>
    /// incentivizedAppId comes last here, after bannerRefreshInterval, unlike its place in the
    /// field declarations, so positional callers must follow this parameter order.
    /// </summary>
    public InMobiCfg(
      string appId, Option<string> bannerAppId, int bannerRefreshInterval, string incentivizedAppId
    ) {
      this.appId = appId;
      this.bannerAppId = bannerAppId;
      this.bannerRefreshInterval = bannerRefreshInterval;
      this.incentivizedAppId = incentivizedAppId;
    }

    public override string ToString() =>
      $"appId: {appId}, bannerAppId: {bannerAppId}, "+
      $"bannerRefreshInterval: {bannerRefreshInterval}, incentivizedAppId: {incentivizedAppId}";
  }

  public struct MoPubCfg {
    /// <summary>
    /// Separate phone and tablet ad unit ids; picking between them is left to the code reading this
    /// record.
    /// </summary>
    public readonly string bannerAdId, tabletBannerAdId, interstitialAdId, tabletInterstitialAdId;

    public MoPubCfg(
      string bannerAdId, string tabletBannerAdId, string interstitialAdId, 
      string tabletInterstitialAdId
    ) {
      this.bannerAdId = bannerAdId;
      this.tabletBannerAdId = tabletBannerAdId;
      this.interstitialAdId = interstitialAdId;
      this.tabletInterstitialAdId = tabletInterstitialAdId;
    }

    public override string ToString() =>
      $"MoPub[bannerAdId: {bannerAdId}, tabletBannerAdId: {tabletBannerAdId}, "+
      $"interstitialAdId: {interstitialAdId}, "+
      $"tabletInterstitialAdId: {tabletInterstitialAdId}]";
  }

  public struct StartAppCfg {
    /// <summary>
    /// Ids is a class, so this field may be null and every copy of the struct shares the same Ids
    /// instance.
    /// </summary>
    public readonly Ids ids;
    public readonly bool enableReturnAds;
    public readonly StartAppWrapper.BannerType bannerType;
    public readonly StartAppWrapper.InterstitialMode interstitialMode;

    public StartAppCfg(
      Ids ids, bool enableReturnAds, StartAppWrapper.BannerType bannerType, 
      StartAppWrapper.InterstitialMode interstitialMode
    ) {
      this.ids = ids;
      this.enableReturnAds = enableReturnAds;
      this.bannerType = bannerType;
      this.interstitialMode = interstitialMode;
    }

    /// <summary>
    /// Nests the Ids text, for example StartApp[StartApp.Ids[appId: x, developerId: y], ...]; a
    /// null ids prints as an empty string inside the brackets.
    /// </summary>
    public override string ToString() =>
      $"StartApp[{ids}, enableReturnAds: {enableReturnAds}, bannerType: {bannerType}, "+
      $"interstitialMode: {interstitialMode}]";

    /// <summary>
    /// Reference type holding the two StartApp identifiers; both fields are readonly, so an
    /// instance cannot change after construction.
    /// </summary>
    public class Ids {
      public readonly string appId;
      public readonly string developerId;

      public Ids(string appId, string developerId) {
        this.appId = appId;
        this.developerId = developerId;
      }

      public override string ToString() =>
        $"StartApp.Ids[appId: {appId}, developerId: {developerId}]";
    }
  }

  public struct SupersonicCfg {
    public readonly string appKey;

    public SupersonicCfg(string appKey) {
      this.appKey = appKey;
    }

    public override string ToString() =>
      $"Supersonic[appKey: {appKey}]";
  }
  
  public struct LeadboltCfg {
    public readonly string appFireworksKey;

    public LeadboltCfg(string appFireworksKey) {
      this.appFireworksKey = appFireworksKey;
    }

    public override string ToString() =>
      $"Leadbolt[appFireworksKey: {appFireworksKey}]";
  }

  public struct SmaatoCfg {
    /// <summary>
    /// Smaato ids are ints, unlike the string ids of the other network records.
    /// </summary>
    public readonly int publisherId, bannerAdSpaceId, interstitialAdSpaceId;
    public readonly BannerType bannerType;
    /// <summary>
    /// Keyword list and search query are both optional and can be absent independently.
    /// </summary>
    public readonly Option<string> bannerKeywordList, bannerSearchQuery;
    public readonly bool bannerEnableCoppa;
    /// <summary>
    /// uint, so the reload frequency cannot be negative.
    /// </summary>
    public readonly uint bannerReloadFrequency;

    /// <summary>
    /// Separate from StartAppWrapper.BannerType used by StartAppCfg, although the two share a name.
    /// </summary>
    public enum BannerType { ALL, IMAGE, RICH_MEDIA, TEXT }

    public SmaatoCfg(
      int publisherId, int bannerAdSpaceId, int interstitialAdSpaceId,
      BannerType bannerType, Option<string> bannerKeywordList, 
      Option<string> bannerSearchQuery, bool bannerEnableCoppa, uint bannerReloadFrequency
    ) {
      this.publisherId = publisherId;
      this.bannerAdSpaceId = bannerAdSpaceId;
      this.interstitialAdSpaceId = interstitialAdSpaceId;
      this.bannerType = bannerType;
      this.bannerKeywordList = bannerKeywordList;
      this.bannerSearchQuery = bannerSearchQuery;
      this.bannerEnableCoppa = bannerEnableCoppa;
      this.bannerReloadFrequency = bannerReloadFrequency;
    }

    /// <summary>
    /// Option fields print through their own ToString, so absent keyword or query values appear in
    /// whatever form Option gives.
    /// </summary>
    public override string ToString() =>
      $"Smaato[publisherId: {publisherId}, bannerAdSpaceId: {bannerAdSpaceId}, "+
      $"interstitialAdSpaceId: {interstitialAdSpaceId}, bannerType: {bannerType}, "+
      $"bannerKeywordList: {bannerKeywordList}, bannerSearchQuery: {bannerSearchQuery}, "+
      $"bannerEnableCoppa: {bannerEnableCoppa}, bannerReloadFrequency: {bannerReloadFrequency}]";
  }

  /// <summary>
  /// Interstitial timing: optional start and quit delays, optional manual and midgame schedules,
  /// and required refresh, delay and cooldown ints.
  /// </summary>
  public struct InterstitialsCfg {
    public readonly Option<float> startDelay, quitDelay;
    public readonly Option<Manual> manual;
    public readonly Option<Midgame> midgame;
    public readonly int refreshPeriod, globalDelay, globalCooldown;
    /// <summary>
    /// Held next to the timing values and printed through its own ToString in the record's text.
    /// </summary>
    public readonly AdNetworkEmitter adNetworks;

    public InterstitialsCfg(
      Option<float> startDelay, Option<float> quitDelay, Option<Manual> manual, 
      Option<Midgame> midgame, int refreshPeriod, int globalDelay, int globalCooldown, 
      AdNetworkEmitter adNetworks
    ) {
      this.startDelay = startDelay;
      this.quitDelay = quitDelay;
      this.manual = manual;
      this.midgame = midgame;
      this.refreshPeriod = refreshPeriod;
      this.globalDelay = globalDelay;
      this.globalCooldown = globalCooldown;
      this.adNetworks = adNetworks;
    }

    public override string ToString() =>
      $"Interstitials[startDelay: {startDelay}, quitDelay: {quitDelay}, "+
      $"manual: {manual}, midgame: {midgame}, refreshPeriod: {refreshPeriod}, "+
      $"globalDelay: {globalDelay}, globalCooldown: {globalCooldown}, adNetworks: {adNetworks}]";

    /// <summary>
    /// Stores periodS, maxPeriodS and counterMultiplier as given; the constructor neither checks
    /// periodS against maxPeriodS nor limits the multiplier.
    /// </summary>
    public struct Midgame {
      public readonly int periodS, maxPeriodS;
      public readonly float counterMultiplier;

      public Midgame(int periodS, int maxPeriodS, float counterMultiplier) {
        this.periodS = periodS;
        this.maxPeriodS = maxPeriodS;
        this.counterMultiplier = counterMultiplier;
      }

      public override string ToString() =>
        $"Midgame[periodS: {periodS}, maxPeriodS: {maxPeriodS}, counterMultiplier: {counterMultiplier}]";
    }

    /// <summary>
    /// Delay and cooldown pair kept under the manual option of InterstitialsCfg; both values are
    /// stored unchecked.
    /// </summary>
    public struct Manual {
      public readonly int delay, cooldown;

      public Manual(int delay, int cooldown) {
        this.delay = delay;
        this.cooldown = cooldown;
      }

      /// <summary>
      /// Delay 2 and cooldown 30 print as Manual[delay: 2, cooldown: 30].
      /// </summary>
      public override string ToString() =>
        $"Manual[delay: {delay}, cooldown: {cooldown}]";
    }
  }
}
