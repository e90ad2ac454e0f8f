/*
 * Wraps another screen and passes each member it implements straight through to the wrapped one.
 * Subclasses override only the members they need to change, and the rest keep the wrapped screen's
 * behaviour, including leaving, back handling and activation.
 */
using com.beltelor.LORVARELLib.Reactive;
using System.Collections.Immutable;
using UnityEngine;
using Assets.Code.Screens.enums;

namespace Assets.Code.Screens {
  public class ForwardedScreen<A> : IScreen where A : IScreen
  {
    protected readonly A backing;

    public ForwardedScreen(A backing) { this.backing = backing; }

    /// <summary>
    /// Unlike the other members this one is not virtual, so a subclass cannot replace it through
    /// this class.
    /// </summary>
    public bool backButtonEnabled(GameFlavor flavor) => backing.backButtonEnabled(flavor);
    public virtual string baseScreenName => backing.baseScreenName;
    public virtual string nameSuffix => backing.nameSuffix;
    public virtual GameObject gameObject => backing.gameObject;
    public virtual bool useBackground => backing.useBackground;
    public virtual ScreensEnum screenType => backing.screenType;
    public virtual ImmutableList<ScreenTag> tags => backing.tags;
    public virtual bool handleBack() => backing.handleBack();
    public virtual bool onLeaveTo(IUsableScreen newScreen) =>
      backing.onLeaveTo(newScreen);
    public virtual void onBecomeActive() => backing.onBecomeActive();
    public virtual IRxVal<bool> blockScreenEvents => backing.blockScreenEvents;
  }
}
