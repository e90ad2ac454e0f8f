/*
 * Extends level select so that a level click opens an info panel instead of starting the level
 * right away. The level starts only when the panel's play button pushes the selected id onto
 * `levelStart`. A separate gas-refill panel sends refill events in free, buy or watch-ad mode,
 * tagged with this screen's analytics name, to the screen event stream. The two panels are never
 * shown together, and back or re-activation hides them.
 */
using AdvancedInspector;
using Assets.Code.Configuration;
using Assets.Code.Models;
using Assets.Code.Screens.Bindings;
using Assets.Code.Screens.enums;
using Assets.Code.Screens.Events;
using Assets.Code.Screens.Events.EventData;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;

namespace Assets.Code.Screens.Forwarded {
  [AdvancedInspector]
  public class LevelSelectScreenAdvanced : LevelSelectScreen {
    [SerializeField] private LevelInfoPanelBinding levelInfoPanel = null;
    [SerializeField] private GasRefillPanelBinding gasRefillPanel = null;
    [SerializeField] private GameObject refillButton = null;

    public override LevelSelectScreen.Init createScreen(
      IObserver<ScreenEvent> eventStream, WorldModel world
    ) {
      return new Init(this, eventStream, world);
    }

    public new class Init : LevelSelectScreen.Init {
      private readonly LevelSelectScreenAdvanced backing;
      private readonly WorldModel world;
      /// <summary>
      /// Replaces the base start stream, so start requests come only from the info panel's play
      /// button.
      /// </summary>
      private readonly Subject<LevelId> advancedPlayClick = new Subject<LevelId>();

      public override Observable<LevelId> levelStart => advancedPlayClick;

      private LevelInfoPanelBinding levelInfoPanel => backing.levelInfoPanel;
      private GasRefillPanelBinding gasRefillPanel => backing.gasRefillPanel;
      /// <summary>
      /// The level most recently shown in the info panel, which play sends as the start request.
      /// </summary>
      private LevelId selectedLevelId;

      public Init(
        LevelSelectScreenAdvanced backing, IObserver<ScreenEvent> eventStream, WorldModel world
      ) : base(backing) {
        this.backing = backing;
        this.world = world;

        // Both panels start hidden when the screen is created.
        hidePanels();

        levelInfoPanel.playButton.uiClick().subscribe(_ => {
          hidePanels();
          advancedPlayClick.push(selectedLevelId);
        });

        // Clicks on levels that the world reports as not playable are ignored.
        backing.levelSelectPanel.levelButtonClick.subscribe(levelId => {
          if (world.canPlayLevel(levelId)) showLevelInfoPanel(levelId);
        });
        levelInfoPanel.closeButton.uiClick().subscribe(_ => hidePanels());

        gasRefillPanel.closeButton.uiClick().subscribe(_ => hidePanels());
        gasRefillPanel.freeRefill.uiClick().subscribe(_ =>
          eventStream.push(new ScreenEventRefillClicked(ScreenEventRefillClicked.Mode.Free, IScreenExts.analyticsScreenName(this))));
        gasRefillPanel.buyRefill.uiClick().subscribe(_ =>
          eventStream.push(new ScreenEventRefillClicked(ScreenEventRefillClicked.Mode.Buy, IScreenExts.analyticsScreenName(this))));
        gasRefillPanel.watchVideo.uiClick().subscribe(_ =>
          eventStream.push(new ScreenEventRefillClicked(ScreenEventRefillClicked.Mode.WatchAd, IScreenExts.analyticsScreenName(this))));
        backing.refillButton.uiClick().subscribe(_ => showRefillPanel());
      }

      public override void onBecomeActive() {
        base.onBecomeActive();
        hidePanels();
      }

      /// <summary>
      /// Returns true only when a panel was open and has just been closed. Otherwise it returns
      /// false without calling the base handler.
      /// </summary>
      public override bool handleBack() {
        if (levelInfoPanel.gameObject.activeSelf ||
            gasRefillPanel.gameObject.activeSelf) {
          hidePanels();
          return true;
        }

        return false;
      }

      private void hidePanels() {
        levelInfoPanel.gameObject.SetActive(false);
        hideRefillPanel();
      }

      /// <summary>
      /// Hides both panels first so that only the info panel is visible, then records the level for
      /// the play button.
      /// </summary>
      public void showLevelInfoPanel(LevelId levelId) {
        hidePanels();
        selectedLevelId = levelId;
        levelInfoPanel.gameObject.SetActive(true);
        levelInfoPanel.setLevel(levelId, world);
      }

      public void showRefillPanel() {
        hidePanels();
        gasRefillPanel.show();
      }

      public void hideRefillPanel() => gasRefillPanel.hide();
    }
  }
}
