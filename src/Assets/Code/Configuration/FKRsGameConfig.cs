using System;

namespace Assets.Code.Configuration {
  public interface IGameSpecificConfig {
  }

  [Serializable]
  public class FKRsGameConfig : IGameSpecificConfig {
    public LevelFinishRewards levelFinishSettings = new LevelFinishRewards();
  }

  /// <summary>
  /// What finishing a level wins: coins by distance with a random bonus, or a car by chance or on
  /// listed finish counts.
  /// </summary>
  [Serializable]
  public class LevelFinishRewards {
    [Serializable]
    public struct Range {
      public float from, to;
    }

    public float coinsPerUnit = 0.2f;
    public Range randomBar = new Range { from = 0, to = 0.2f };
    public float baseCarWinningChance = 0.1f;
    public uint[] guaranteedCarWinningAfter = { 3 };
  }
}
