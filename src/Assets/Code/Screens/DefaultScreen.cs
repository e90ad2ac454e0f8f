using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Code.Screens.enums;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using JetBrains.Annotations;
using UnityEngine;
using static System.String;

namespace Assets.Code.Screens {
  public static class IScreenExts {
    /// <summary>
    /// Joins the base name with the suffix using a space, for example "Play Screen" plus "Win"
    /// gives "Play Screen Win".
    /// </summary>
    [Pure] public static string analyticsScreenName(this IScreen screen) =>
      screen.baseScreenName.joinOpt(screen.nameSuffix, " ");

    [Pure]
    public static bool isScreenNameInList<C>(this IScreen screen, C list)
    where C : IEnumerable<ScreensEnum> =>
      list.Contains(screen.screenType);
  }
  public abstract class DefaultScreen : IScreen {
    protected IRxRef<bool> _blockScreenEvents = RxRef.a(false);
    public IRxVal<bool> blockScreenEvents => _blockScreenEvents;
    public abstract GameObject gameObject { get; }
    public ScreensEnum screenType { get; }
    public string nameSuffix { get; }
    public string baseScreenName { get; }

    public virtual ImmutableList<ScreenTag> tags { [Pure] get; } =
      ImmutableList<ScreenTag>.Empty;

    /// <summary>
    /// Inserts a space at each lower-to-upper case boundary, for example "MainMenu" becomes "Main
    /// Menu". Runs of capitals such as "HUDScreen" are split only before the last lowercase
    /// boundary, giving "HUDScreen".
    /// </summary>
    public static Regex baseScreenNameRegex = new Regex("([a-z])([A-Z])");
    public static string computeBaseScreenName(ScreensEnum screen) =>
      baseScreenNameRegex.Replace(screen.ToString(), "$1 $2");

    protected DefaultScreen(
      ScreensEnum screenType, string nameSuffix = null
    ) {
      this.screenType  = screenType;
      // Null is stored as empty so that name joining never sees null.
      this.nameSuffix  = nameSuffix ?? "";
      baseScreenName = computeBaseScreenName(screenType);
    }

    public override string ToString() => Format(
      "{0}[{1}]", nameof(ScreenBehaviour), this.analyticsScreenName()
    );

    /**
   * Should this screen show the back button?
   * Default implementation shows it.
   **/
    public virtual bool backButtonEnabled(GameFlavor flavor) => true;

    /**
   * Should this screen show the background?
   * Default implementation shows it.
   **/
    public virtual bool useBackground => true;

    /**
   * Should this screen be recorded in screen history for back button navigation?
   * Default implementation records it.
   **/
    public virtual bool recordInHistory => true;

    /**
   * Pressed back button on screen.
   * Return true to handle back, false to pass it to previous screen.
   **/
    public virtual bool handleBack() => false;

    /**
   * Method called when screen comes alive again.
   * Default implementation enables the screen's game object.
   **/
    public virtual void onBecomeActive() => gameObject.SetActive(true);

    /**
   * Method called when screen becomes inactive because a new screen is going onto the
   * top of screen stack.
   * Default implementation disables the screen's game object.
   **/
    public virtual void disable() => gameObject.SetActive(false);

    /**
   * Called when leaving this screen for a new screen.
   * Default implementation disables this screen.
   * Return whether this screen should be recorded in history.
   **/
    public virtual bool onLeaveTo(IUsableScreen newScreen) {
      // The screen is disabled even when it is left out of history.
      disable();
      return recordInHistory;
    }
  }
}
