namespace Assets.Code.Screens.Forwarded {
  /// <summary>
  /// A level-finished screen that also shows times and achievements.
  /// </summary>
  public abstract class LevelFinishedScreenAdvanced : LevelFinishedScreen {
  }
}
