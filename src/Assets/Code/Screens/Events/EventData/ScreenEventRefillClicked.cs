namespace Assets.Code.Screens.Events.EventData {
  /// <summary>
  /// A gas refill was asked for on a screen.
  /// </summary>
  public class ScreenEventRefillClicked : ScreenEvent {
    public enum Mode { Free, Buy, WatchAd }

    public readonly Mode mode;
    public readonly string screenName;

    public ScreenEventRefillClicked(Mode mode, string screenName) {
      this.mode = mode;
      this.screenName = screenName;
    }
  }
}
