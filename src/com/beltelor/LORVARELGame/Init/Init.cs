/*
 * Pairs two config objects of caller-chosen types and exposes one shared analytics instance whose
 * initialize call only writes a debug message.
 */
using com.beltelor.LORVARELLib.Logger;

namespace com.beltelor.LORVARELGame.Init {
  public class ImmediateConfigs<GameCommonCfg, GameCfg> {
    public readonly GameCommonCfg gameCommon;
    public readonly GameCfg game;

    public ImmediateConfigs(GameCommonCfg gameCommon, GameCfg game) {
      this.gameCommon = gameCommon;
      this.game = game;
    }
  }

  public static class RocqAnalytics {
    /// <summary>
    /// Fixed to the no-op implementation; being static readonly, it cannot be swapped later.
    /// </summary>
    public static readonly IRocqAnalytics instance = new RocqAnalyticsNoOp();
  }

  public class RocqAnalyticsNoOp : IRocqAnalytics {
    public void initialize() {
      if (Log.isDebug) Log.rdebug("Not initializing Rocq, not enabled or not building for Android.");
    }
  }
}
