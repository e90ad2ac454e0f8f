using System.Collections.Generic;
using System.Linq;
using com.beltelor.LORVARELLib.Reactive;

namespace Assets.Code.Models {
  /// <summary>
  /// A world's state while the game runs: which levels can be played, how often each was finished,
  /// its cars.
  /// </summary>
  public class WorldModel {
    public WorldBinding binding { get; }
    public IEnumerable<CarsSkinModel> carsSkinModels { get; }

    readonly Dictionary<LevelNumber, IRxRef<uint>> finishes = new Dictionary<LevelNumber, IRxRef<uint>>();
    int highestFinished;

    public WorldModel(WorldBinding binding) {
      this.binding = binding;
      carsSkinModels = binding.cars.Select(_ => new CarsSkinModel()).ToList();
    }

    /// <summary>
    /// Every level when the world is always unlocked, else the levels up to one past the highest
    /// finished.
    /// </summary>
    public bool canPlayLevel(LevelId levelId) =>
      binding.alwaysUnlocked || ((LevelNumber) levelId).value <= highestFinished + 1;

    public IRxVal<uint> finishedTimes(LevelId levelId) => finishesOf(levelId);

    public void levelFinished(LevelId levelId) {
      finishesOf(levelId).value++;
      highestFinished = System.Math.Max(highestFinished, ((LevelNumber) levelId).value);
    }

    IRxRef<uint> finishesOf(LevelId levelId) {
      var level = (LevelNumber) levelId;
      if (!finishes.TryGetValue(level, out var times)) finishes[level] = times = RxRef.a(0u);
      return times;
    }
  }
}
