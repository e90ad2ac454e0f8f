/*
 * Connects the game to an Android ad SDK through one Java class reached with AndroidJavaClass.
 * Static calls on that shared class set up the SDK, its log level and video test mode. Listener
 * objects pass a Java interface name to BaseAdListener and expose callback methods that raise
 * matching C# events. A banner is built by calling createBanner on the same class, with optional
 * targeting values turned into plain ints or nulls first.
 */
using com.beltelor.LORVARELGame.Configuration;
using com.beltelor.LORVARELLib.Android;
using com.beltelor.LORVARELLib.Android.Ads;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace com.beltelor.LORVARELGame.AdNetworks {
  public static class InneractiveBridge {
    /// <summary>
    /// Values line up with the ints received by failed; an int outside 0–11 still casts and gives
    /// an unnamed ErrorCode.
    /// </summary>
    public enum ErrorCode {
      NO_FILL = 0,
      SERVER_INTERNAL_ERROR = 1,
      SERVER_INVALID_RESPONSE = 2,
      SDK_INTERNAL_ERROR = 3,
      CANCELLED = 4,
      CONNECTION_TIMEOUT = 5,
      CONNECTION_ERROR = 6,
      UNKNOWN_APP_ID = 7,
      INVALID_INPUT = 8,
      ERROR_CODE_NATIVE_VIDEO_NOT_SUPPORTED = 9,
      NATIVE_ADS_NOT_SUPPORTED_FOR_OS = 10,
      UNSPECIFIED = 11,
    }

    /// <summary>
    /// Built when the type is first used and shared by every static call here and by
    /// InneractiveBanner.
    /// </summary>
    public static readonly AndroidJavaClass klass =
      new AndroidJavaClass("com.beltelor.inneractive.UnityBridge");

    public static void init() {
      klass.CallStatic("init");
    }

    public static void setLogLevel(AndroidLogLevel level) {
      // The enum crosses to Java as its underlying int.
      klass.CallStatic("setLogLevel", (int) level);
    }

    public static void setVideoTestMode(bool enabled) {
      klass.CallStatic("setVideoTestMode", enabled);
    }

    /// <summary>
    /// An absent age becomes 0, so Some(25) sends 25 and None sends 0.
    /// </summary>
    internal static int ageToJava(this Option<int> age) { return age.getOrElse(0); }

    internal static int toJava(this Option<InneractiveCfg.Gender> gender) {
      // An absent gender becomes -1, which keeps it apart from any gender value that casts to 0.
      return gender.fold(-1, g => (int)g);
    }
  }

  public abstract class InneractiveBaseAdListener : BaseAdListener {
    protected InneractiveBaseAdListener(string javaInterface) : base(javaInterface) { }

    public event System.Action onLoaded;
    public event System.Action onDefaultLoaded;
    public event System.Action onClick;
    public event System.Action onAdWillOpenExternalApp;
    public event System.Action onInternalBrowserDismissed;
    public event System.Action<InneractiveBridge.ErrorCode> onFailure;

    public void loaded() { invoke(onLoaded); }
    public void defaultLoaded() { invoke(onDefaultLoaded); }
    /// <summary>
    /// The raw Java int is cast without a range check.
    /// </summary>
    public void failed(int errorCode) { invoke(onFailure, (InneractiveBridge.ErrorCode) errorCode); }
    public void clicked() { invoke(onClick); }
    public void adWillOpenExternalApp() { invoke(onAdWillOpenExternalApp); }
    public void internalBrowserDismissed() { invoke(onInternalBrowserDismissed); }
  }

  public class InneractiveBannerAdListener : InneractiveBaseAdListener {
    public InneractiveBannerAdListener() : 
      base("com.beltelor.inneractive.banner.IUnityAdListener") { }

    public event System.Action onExpanded;
    public event System.Action onCollapsed;
    public event System.Action onResized;

    public void expanded() { invoke(onExpanded); }
    public void collapsed() { invoke(onCollapsed); }
    public void resized() { invoke(onResized); }
  }

  public class InneractiveInterstitialAdListener : InneractiveBaseAdListener {
    public InneractiveInterstitialAdListener() : 
      base("com.beltelor.inneractive.interstitial.IUnityAdListener") { }

    public event System.Action onShow;
    public event System.Action onDismiss;
    public event System.Action onVideoCompleted;

    public void shown() { invoke(onShow); }
    public void dismissed() { invoke(onDismiss); }
    public void videoCompleted() { invoke(onVideoCompleted); }
  }

  public class InneractiveBanner : StandardBanner {
    public InneractiveBanner(
      string appId, bool isTopBanner, InneractiveBannerAdListener listener, int refreshInterval, 
      Option<int> age, Option<InneractiveCfg.Gender> gender, Option<string> zipCode, Option<string> keywords
    ) : base(
      InneractiveBridge.klass.csjo("createBanner", appId, isTopBanner, listener, refreshInterval, 
        age.ageToJava(), gender.toJava(), zipCode.getOrNull(), keywords.getOrNull()
      )
    ) {}
  }
}
