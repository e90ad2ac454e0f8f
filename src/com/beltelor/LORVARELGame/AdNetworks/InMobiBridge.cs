/*
 * Connects Unity code to a Java-side InMobi bridge class through Android JNI. InMobiBridge makes
 * static calls on that class for setup and targeting. The banner and interstitial wrappers get
 * their native objects from its createBanner and createInterstitial methods, handing each an
 * InMobiAdListener. The listener's on-prefixed methods receive callbacks for the named Java
 * listener interface and raise them as C# events. Enums cross the boundary as plain integers, so
 * their order must match the Java side.
 */
using System;
using com.beltelor.LORVARELGame.Configuration;
using com.beltelor.LORVARELLib.Android;
using com.beltelor.LORVARELLib.Android.Ads;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Utilities;
using UnityEngine;

namespace com.beltelor.LORVARELGame.AdNetworks {
  public class InMobiAdListener: BaseAdListener {
    /// <summary>
    /// Declaration order is the mapping: onAdLoadFailed casts the raw int, so 0 becomes
    /// NETWORK_UNREACHABLE and 8 becomes EARLY_REFRESH_REQUEST; reordering breaks decoding.
    /// </summary>
    public enum StatusCode {
      NETWORK_UNREACHABLE,
      NO_FILL,
      REQUEST_INVALID,
      REQUEST_PENDING,
      REQUEST_TIMED_OUT,
      INTERNAL_ERROR,
      SERVER_ERROR,
      AD_ACTIVE,
      EARLY_REFRESH_REQUEST
    }

    public delegate void OnAdLoadFailed(StatusCode status, string statusMessage);

    public InMobiAdListener() : base("com.beltelor.inmobi.IUnityAdListener") {}
    // @formatter:off
    // ReSharper disable EventNeverSubscribedTo.Global
    public event Action adRewardActionCompleted;
    void onAdRewardActionCompleted() => invoke(adRewardActionCompleted);

    public event Action adDisplayed;
    void onAdDisplayed() => invoke(adDisplayed);

    public event Action adDismissed;
    void onAdDismissed() => invoke(adDismissed);

    public event Action adInteraction;
    void onAdInteraction() => invoke(adInteraction);

    public event Action adLoadSucceeded;
    void onAdLoadSucceeded() => invoke(adLoadSucceeded);

    public event OnAdLoadFailed adLoadFailed;
    /// <summary>
    /// The null check comes before building the lambda because the lambda calls adLoadFailed
    /// directly instead of passing the delegate to invoke.
    /// </summary>
    void onAdLoadFailed(int status, string statusMessage) {
      if (adLoadFailed != null)
        invoke(() => adLoadFailed((StatusCode) status, statusMessage));
    }
    
    public event Action userLeftApplication;
    void onUserLeftApplication() => invoke(userLeftApplication);
    // ReSharper restore EventNeverSubscribedTo.Global
    // @formatter:on
  }

  public class InMobiBanner : StandardBanner {
    public InMobiBanner(
      long placementId, bool isTopBanner, Size size, int refreshInterval, InMobiAdListener listener
    ) : base(
      Droid.csjo(
        InMobiBridge.klass, "createBanner",
        placementId, isTopBanner, size.width, size.height, refreshInterval, listener
      )
    ) { }
  }

  public class InMobiInterstitial : StandardInterstitial {
    public InMobiInterstitial(long placementId, InMobiAdListener listener) : base(
      Droid.csjo(InMobiBridge.klass, "createInterstitial", placementId, listener)
    ) { }
  }

  public static class InMobiBridge {
    /// <summary>
    /// Sent to setLogLevel as its ordinal, so DEBUG arrives as 2.
    /// </summary>
    public enum LogLevel {
      NONE,
      ERROR,
      DEBUG
    }

    /// <summary>
    /// Shared by every static call below and by both ad constructors.
    /// </summary>
    public static readonly AndroidJavaClass klass =
      new AndroidJavaClass("com.beltelor.inmobi.UnityBridge");

    public static void init(string accountId) =>
      klass.CallStatic("init", accountId);

    public static string version => klass.CallStatic<string>("getVersion");

    public static void setLogLevel(LogLevel level) => klass.CallStatic("setLogLevel", (int) level);

    public static void setAgeGroup(InMobiCfg.AgeGroup ageGroup) => klass.CallStatic("setAgeGroup", (int) ageGroup);

    public static void setGender(InMobiCfg.Gender gender) => klass.CallStatic("setGender", (int) gender);
  }
}
