using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;

namespace Assets.Code.Models {
  /// <summary>
  /// The result of a finished level run.
  /// </summary>
  public class LevelCompletedData {
    public readonly bool won;
    public readonly float distance, maxSpeed;
    /// <summary>
    /// How many times the level was finished.
    /// </summary>
    public readonly IRxVal<uint> finishedTimes;
    public readonly Option<float> coinMultiplier;
    public readonly Option<FinishPlace> finishPlaceOpt;
    /// <summary>
    /// A restart in test mode: no ads and no buttons.
    /// </summary>
    public readonly bool testModeRestart;

    public LevelCompletedData(
      bool won, float distance, float maxSpeed, IRxVal<uint> finishedTimes,
      Option<float> coinMultiplier = default, Option<FinishPlace> finishPlaceOpt = default, bool testModeRestart = false
    ) {
      this.won = won;
      this.distance = distance;
      this.maxSpeed = maxSpeed;
      this.finishedTimes = finishedTimes;
      this.coinMultiplier = coinMultiplier;
      this.finishPlaceOpt = finishPlaceOpt;
      this.testModeRestart = testModeRestart;
    }
  }

  public class FinishPlace {
  }

  public class AdvancedLevelResult {
  }
}
