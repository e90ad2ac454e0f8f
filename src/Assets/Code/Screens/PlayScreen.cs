/*
 * Runs one attempt at a level, using the world's shared car and play UI. The constructor gives the
 * car its starting hp, binds the UI and health bar, and listens for hp 0 (a loss) and for the
 * finish signal (a win). onBecomeActive shows the car and publishes this screen in static state,
 * and Main's FixedUpdate then drives it every physics step. The first of win, loss or leaving runs
 * stop, which unpublishes the screen, hides the car and moves it back to its start for the next
 * PlayScreen.
 */
using System;
using Assets.Code.Models;
using Assets.Code.Screens.enums;
using Assets.Code.Screens.PlayUI;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;

namespace Assets.Code.Screens {
  /// <summary>
  /// One level being played with the world's car and play UI. It ends won at the finish, lost when
  /// the car's hp reaches 0, and hands its result on.
  /// </summary>
  public class PlayScreen : DefaultScreen, IUsableScreen {
    /// <summary>
    /// Sounds are heard at full volume at the car, fading to nothing this far away.
    /// </summary>
    const float hearingDistance = 30;

    public struct CarInput {
      public readonly bool gas;

      public CarInput(bool gas) {
        this.gas = gas;
      }
    }

    /// <summary>
    /// Some only between onBecomeActive and stop.
    /// </summary>
    public static Option<PlayScreen> instance { get; private set; }

    static readonly IRxRef<Option<BaseCar>> _rxCarInstance = RxRef.a(Option<BaseCar>.None);
    public static IRxVal<Option<BaseCar>> rxCarInstance => _rxCarInstance;

    /// <summary>
    /// Callbacks waiting for the next play screen; onBecomeActive runs them and clears the list.
    /// </summary>
    static Action<PlayScreen> initialized = _ => { };

    /// <summary>
    /// Runs the callback at once when a play screen runs, else when the next one starts.
    /// </summary>
    public static void onPlayScreenInitialized(Action<PlayScreen> callback) {
      if (instance.isSome) callback(instance.get);
      else initialized += callback;
    }

    readonly WorldModel world;
    readonly LevelId levelId;
    readonly Action<LevelCompletedData> onLevelEnd;
    readonly BaseCar car;
    readonly StandardPlayUI ui;
    readonly Vector3 start;
    readonly ISubscription finishSub;
    float maxSpeed;
    bool ended;

    public PlayScreen(WorldModel world, LevelId levelId, Action<LevelCompletedData> onLevelEnd) : base(ScreensEnum.Play) {
      this.world = world;
      this.levelId = levelId;
      this.onLevelEnd = onLevelEnd;
      car = world.binding.carPhysics;
      ui = (StandardPlayUI) world.binding.playUIPrefab;
      // Serves both as the origin for distance and as the place stop puts the car back.
      start = car.transform.position;

      car.init(world.binding.playerStartingHp);
      (ui as TrainsPlayUI)?.init(car);
      foreach (var bar in ui.healthBar.value) {
        if (car.healthOpt.isSome) bar.init(car.healthOpt.get.asVal);
        else bar.disable();
      }
      // An hp of 0 that arrives after the level has ended does nothing, because end checks ended.
      foreach (var hp in car.healthOpt) hp.subscribe(v => { if (v == 0) end(won: false); });
      finishSub = car.onFinish.subscribe(_ => end(won: true));
    }

    public override GameObject gameObject => ui.gameObject;
    public override bool recordInHistory => false;

    public override void onBecomeActive() {
      base.onBecomeActive();
      car.gameObject.SetActive(true);
      instance = this.some();
      _rxCarInstance.value = car.some();
      // The list is cleared before the callbacks run, so each one runs only once.
      var callbacks = initialized;
      initialized = _ => { };
      callbacks(this);
    }

    public override bool onLeaveTo(IUsableScreen newScreen) {
      stop();
      return base.onLeaveTo(newScreen);
    }

    public void fixedUpdate() {
      car.drive(ui.fixedUpdateControls(), Time.deltaTime);
      // Top speed is the largest velocity magnitude seen at any physics step.
      maxSpeed = Math.Max(maxSpeed, car.body.velocity.magnitude);
    }

    public float soundEffectVolume(Vector3 pos) =>
      Mathf.Clamp01(1 - (pos - car.transform.position).magnitude / hearingDistance);

    void end(bool won) {
      if (ended) return;
      // Distance is measured along x only: a start at x 2 and an end at 52.5 give 50.5, and the
      // result can be negative.
      var distance = car.transform.position.x - start.x;
      // The distance is read first because stop puts the car back at the start.
      stop();
      if (won) world.levelFinished(levelId);
      onLevelEnd(new LevelCompletedData(won, distance, maxSpeed, world.finishedTimes(levelId)));
    }

    void stop() {
      // Makes stop run only once, so Main's later onLeaveTo finds a finished level already
      // stopped.
      if (ended) return;
      ended = true;
      finishSub.unsubscribe();
      instance = Option<PlayScreen>.None;
      _rxCarInstance.value = Option<BaseCar>.None;
      car.gameObject.SetActive(false);
      car.transform.position = start;
      car.body.velocity = new Vector2();
    }
  }
}
