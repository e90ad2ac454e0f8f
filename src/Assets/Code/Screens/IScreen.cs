using System.Collections.Immutable;
using Assets.Code.Screens.enums;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;

namespace Assets.Code.Screens {
  /// <summary>
  /// A screen on the screen stack.
  /// </summary>
  public interface IScreen {
    bool backButtonEnabled(GameFlavor flavor);
    string baseScreenName { get; }
    string nameSuffix { get; }
    GameObject gameObject { get; }
    bool useBackground { get; }
    ScreensEnum screenType { get; }
    ImmutableList<ScreenTag> tags { get; }
    bool handleBack();
    bool onLeaveTo(IUsableScreen newScreen);
    void onBecomeActive();
    IRxVal<bool> blockScreenEvents { get; }
  }

  /// <summary>
  /// A screen the game can go to.
  /// </summary>
  public interface IUsableScreen : IScreen {
  }

  public class ScreenTag {
  }
}
