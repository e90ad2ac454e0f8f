/*
 * The screen kinds that each screen passes to DefaultScreen's constructor.
 */
namespace Assets.Code.Screens.enums {
  public enum ScreensEnum {
    Loading,
    LevelSelect,
    LevelFinished,
    Play
  }
}
