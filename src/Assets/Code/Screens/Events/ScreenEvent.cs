namespace Assets.Code.Screens.Events {
  /// <summary>
  /// Something a screen tells the game.
  /// </summary>
  public class ScreenEvent {
  }

  public class ScreenEventHomeClicked : ScreenEvent {
    public static readonly ScreenEventHomeClicked instance = new ScreenEventHomeClicked();

    ScreenEventHomeClicked() { }
  }
}
