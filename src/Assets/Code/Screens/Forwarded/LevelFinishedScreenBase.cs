/*
 * Sets the contract for a level-finished screen: the behaviour builds an Init from the event
 * stream, world, coin sound, config and analytics. Main later calls prepareForShowing with each
 * result before showing that Init.
 */
using Assets.Code.Configuration;
using Assets.Code.Currency;
using Assets.Code.DI.Loaded;
using Assets.Code.Models;
using Assets.Code.Screens.enums;
using Assets.Code.Screens.Events;
using com.beltelor.LORVARELGame.Analytics;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;

namespace Assets.Code.Screens.Forwarded {
  public abstract class LevelFinishedScreenBase : ScreenBehaviour {
    public abstract Init createScreen(
      IObserver<ScreenEvent> eventStream, WorldModel world, Audio coinCollectSound, IGameSpecificConfig config,
      LORVARELAnalytics analytics
    );

    public abstract class Init : DefaultScreen, IUsableScreen {
      protected Init(ScreensEnum screenType) : base(screenType) { }

      /// <summary>
      /// Shows the result of a finished level.
      /// </summary>
      public abstract void prepareForShowing(
        LevelId levelId, LevelCompletedData data, Option<AdvancedLevelResult> advancedResult,
        Option<System.Tpl<GameCoinsModel, GameCoinsView>> gameCoinsTpl, bool firstPlayExperience
      );
    }
  }
}
