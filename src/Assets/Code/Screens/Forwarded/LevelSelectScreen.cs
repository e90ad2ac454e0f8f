/*
 * A level-select screen whose Init exposes the panel's level-button clicks as the stream of levels
 * to start. createScreen is virtual, so a subclass can return its own Init.
 */
using Assets.Code.Models;
using Assets.Code.Screens.enums;
using Assets.Code.Screens.Events;
using Assets.Code.Screens.ScreenElements;
using com.beltelor.LORVARELLib.Logger;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using AdvancedInspector;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Extensions;
using Assets.Code.Currency;
using Assets.Code.DI.Loaded;
using Assets.Code.Screens.Bindings;
using Assets.Code.Screens.Events.EventData;
using com.beltelor.LORVARELLib.Functional;
using Assets.Code.Configuration;

namespace Assets.Code.Screens.Forwarded {
  [AdvancedInspector]
  public class LevelSelectScreen : ScreenBehaviour {
    [SerializeField] protected LevelSelectPanelBase levelSelectPanel = null;

    /// <summary>
    /// The event stream and world arguments are not used here. They are part of the signature for
    /// overriding screens.
    /// </summary>
    public virtual Init createScreen(
      IObserver<ScreenEvent> eventStream, WorldModel world
    ) {
      return new Init(this);
    }

    public class Init : DefaultScreen, IUsableScreen {
      private readonly LevelSelectScreen backing;

      /// <summary>
      /// Every level-button click is passed straight through as a start request, with no check.
      /// </summary>
      public virtual Observable<LevelId> levelStart => backing.levelSelectPanel.levelButtonClick;

      public override GameObject gameObject => backing.gameObject;

      public Init(
        LevelSelectScreen backing
      ) : base(ScreensEnum.LevelSelect, null) {
        this.backing = backing;
      }
    }
  }
}
