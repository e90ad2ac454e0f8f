using com.beltelor.LORVARELLib.Concurrent;

namespace com.beltelor.LORVARELGame.AdNetworks {
  /// <summary>
  /// An ad network.
  /// </summary>
  public enum AdNetwork {
  }

  /// <summary>
  /// One incentivized ad shown: videoWatched completes true once the video was watched.
  /// </summary>
  public class IncentivizedAdResult {
    public readonly Future<bool> videoWatched;

    public IncentivizedAdResult(Future<bool> videoWatched) {
      this.videoWatched = videoWatched;
    }
  }

  public class AdNetworkSignals {
  }
}
