/*
 * Starts the game scene and moves between its screens. Start sets up the game services and the
 * world, then builds the level-select and level-finished screens from the world's prefabs. It
 * hides everything, and a coroutine shows the loading screen for one frame before level select.
 * Screens change only through goTo, which pushes the current screen on the history stack when its
 * onLeaveTo returns true, and through show, which makes the next screen current. Escape first goes
 * to the current screen, then pops history, while the home event clears history and returns to
 * level select.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Code.Configuration;
using Assets.Code.Currency;
using Assets.Code.DI.Loaded;
using Assets.Code.Models;
using Assets.Code.Screens;
using Assets.Code.Screens.Events;
using Assets.Code.Screens.Forwarded;
using com.beltelor.GoogleAnalytics;
using com.beltelor.LORVARELGame;
using com.beltelor.LORVARELLib.Components.Interfaces;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using com.beltelor.LORVARELLib.Reactive;
using Services;
using UnityEngine;

namespace Assets.Code {
  /// <summary>
  /// The main scene's start: builds the game and moves between its screens.
  /// </summary>
  public class Main : MonoBehaviour, IMB_Start, IMB_FixedUpdate, IMB_Update {
    [SerializeField] WorldBinding world;
    [SerializeField] LoadingScreen loadingScreen;
    [SerializeField] GameCoinsView gameCoinsView;
    [SerializeField] Audio coinCollectSound;
    [SerializeField] FKRsGameConfig config = new FKRsGameConfig();

    /// <summary>
    /// Carries events from both built screens; only the home-clicked event is acted on here,
    /// matched by reference against its single instance.
    /// </summary>
    readonly Subject<ScreenEvent> eventStream = new Subject<ScreenEvent>();
    /// <summary>
    /// Screens to return to: goTo pushes, Update pops and home clears.
    /// </summary>
    readonly Stack<IUsableScreen> history = new Stack<IUsableScreen>();
    WorldModel worldModel;
    LevelSelectScreen.Init levelSelect;
    LevelFinishedScreenBase.Init levelFinished;

    public GameCoinsModel gameCoins { get; private set; }
    /// <summary>
    /// Set only by show; it stays null until the loading coroutine's first goTo.
    /// </summary>
    public IUsableScreen screen { get; private set; }

    public void Start() {
      // The game services must exist before GameCoinsModel reads LORVARELGame.instance.ads below.
      LORVARELGame.init(new ClientNoOpImpl(), new AdsStandIn());
      world.init();
      worldModel = new WorldModel(world);
      gameCoins = new GameCoinsModel(LORVARELGame.instance.ads);
      levelSelect = world.levelSelectScreenPrefab.createScreen(eventStream, worldModel);
      levelFinished = world.finishScreenPrefab.createScreen(
        eventStream, worldModel, coinCollectSound, config, new AnalyticsStandIn()
      );
      // The screens, car, play UI and coin view all start hidden, so nothing is visible until the
      // first goTo.
      levelSelect.disable();
      levelFinished.disable();
      world.carPhysics.gameObject.SetActive(false);
      world.playUIPrefab.gameObject.SetActive(false);
      gameCoinsView.gameObject.SetActive(false);

      levelSelect.levelStart.subscribe(play);
      eventStream.subscribe(e => {
        if (e == ScreenEventHomeClicked.instance) home();
      });
      StartCoroutine(loading());
    }

    IEnumerator loading() {
      goTo(new LoadingScreen.Init(loadingScreen));
      // Keeps the loading screen current for exactly one frame.
      yield return null;
      goTo(levelSelect);
    }

    public void FixedUpdate() {
      // Runs only while a PlayScreen has published itself, which is between its onBecomeActive and
      // its stop.
      foreach (var playScreen in PlayScreen.instance) playScreen.fixedUpdate();
    }

    /// <summary>
    /// The back key: the screen handles it, or the previous screen comes back.
    /// </summary>
    public void Update() {
      // A screen whose handleBack returns true consumes the key, and with an empty history the key
      // does nothing.
      if (!Input.GetKeyDown(KeyCode.Escape) || screen.handleBack() || history.Count == 0) return;
      var previous = history.Pop();
      // The result of onLeaveTo is not used here because going back never pushes.
      screen.onLeaveTo(previous);
      show(previous);
    }

    /// <summary>
    /// Each play builds a new PlayScreen. Its end callback logs the result, fills the
    /// level-finished screen with it and the coins, and goes there.
    /// </summary>
    void play(LevelId levelId) =>
      goTo(new PlayScreen(worldModel, levelId, data => {
        Log.info($"{levelId} {(data.won ? "won" : "lost")}: distance {data.distance:0.0}, top speed {data.maxSpeed:0.0}");
        levelFinished.prepareForShowing(
          levelId, data, Option<AdvancedLevelResult>.None,
          new System.Tpl<GameCoinsModel, GameCoinsView>(gameCoins, gameCoinsView).some(), false
        );
        goTo(levelFinished);
      }));

    void home() {
      // onLeaveTo runs for its effects only, such as stopping a PlayScreen; its result is dropped
      // because history is cleared anyway.
      screen.onLeaveTo(levelSelect);
      history.Clear();
      show(levelSelect);
    }

    void goTo(IUsableScreen next) {
      if (screen != null && screen.onLeaveTo(next)) history.Push(screen);
      show(next);
    }

    void show(IUsableScreen next) {
      screen = next;
      next.onBecomeActive();
      Log.info($"Screen: {next.analyticsScreenName()}, coins: {gameCoins.coins}");
    }
  }
}
