using com.beltelor.LORVARELGame.AdNetworks;
using com.beltelor.LORVARELLib.Reactive;

namespace Assets.Code.Currency {
  /// <summary>
  /// The player's coin wallet; coins are banked by adding to it.
  /// </summary>
  public class GameCoinsModel {
    public int coins { get; set; }
    /// <summary>
    /// Whether a double-coins ad can be offered.
    /// </summary>
    public readonly IRxVal<bool> incentivizedAdAvailable;

    public GameCoinsModel(LORVARELAds ads) {
      incentivizedAdAvailable = ads.incentivizedAdAvailable;
    }
  }
}
