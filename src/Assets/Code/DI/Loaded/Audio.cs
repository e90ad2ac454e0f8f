using Assets.Code.Sounds;

namespace Assets.Code.DI.Loaded {
  /// <summary>
  /// A sound asset loaded for the game, such as the coin-collect sound.
  /// </summary>
  public class Audio : SoundInfo {
  }
}
