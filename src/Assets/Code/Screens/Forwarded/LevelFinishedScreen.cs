/*
 * Base for the level-finished screen variants. The behaviour holds the scene fields and forwards
 * Unity's Update to whatever its Init installs. Init binds to that behaviour once and turns both
 * the home button and the back key into a home event. On each showing it drops the running count
 * tweens and hides the buttons and the rate-us dialog. Subclasses start the counting with
 * refreshTimers and later reveal buttons, dialog and ads through the protected helpers.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Currency;
using Assets.Code.Models;
using Assets.Code.Screens.enums;
using Assets.Code.Screens.Events;
using Assets.Code.Utils;
using com.beltelor.LORVARELGame;
using com.beltelor.LORVARELGame.AdNetworks;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Code.Screens.Forwarded {
  public abstract class LevelFinishedScreen : LevelFinishedScreenBase {
    [SerializeField] GameObject buttons, homeButton, rateUsDialog;
    [SerializeField] Text distanceText, coinsText;

    /// <summary>
    /// A no-op until an Init is built, so Update does nothing before binding.
    /// </summary>
    System.Action update = () => { };

    void Update() => update();

    public new abstract class Init : LevelFinishedScreenBase.Init {
      readonly LevelFinishedScreen backing;
      readonly IObserver<ScreenEvent> eventStream;
      protected readonly WorldBinding binding;
      /// <summary>
      /// The running count tweens; each frame moves them on and drops the finished ones.
      /// </summary>
      protected readonly List<LinearTweenData> numbers = new List<LinearTweenData>();

      protected Init(LevelFinishedScreen backing, IObserver<ScreenEvent> eventStream, WorldBinding binding)
        : base(ScreensEnum.LevelFinished) {
        this.backing = backing;
        this.eventStream = eventStream;
        this.binding = binding;
        // If a second Init is built on the same behaviour, it replaces this hook.
        backing.update = onUpdate;
        backing.homeButton.uiClick().subscribe(_ => goHome());
      }

      public override GameObject gameObject => backing.gameObject;

      protected abstract ScreenEvent onHomeClicked { get; }

      public override void prepareForShowing(
        LevelId levelId, LevelCompletedData data, Option<AdvancedLevelResult> advancedResult,
        Option<System.Tpl<GameCoinsModel, GameCoinsView>> gameCoinsTpl, bool firstPlayExperience
      ) {
        // Drops unfinished tweens from an earlier showing, so their onDone never runs.
        numbers.Clear();
        gameObject.SetActive(true);
        backing.buttons.SetActive(false);
        backing.rateUsDialog.SetActive(false);
      }

      protected virtual void onUpdate() {
        // Loops over a copy because finished tweens are removed during the loop, and onDone may
        // add new ones.
        foreach (var tween in numbers.ToList()) {
          // A true result from advance means the tween has finished; only then is it removed and
          // its onDone run.
          if (!tween.advance(Time.deltaTime)) continue;
          numbers.Remove(tween);
          tween.onDone();
        }
      }

      /// <summary>
      /// Back goes home, as the home button does.
      /// </summary>
      public override bool handleBack() {
        // Returning true tells Main.Update the key was handled, so history is never popped from
        // this screen.
        goHome();
        return true;
      }

      void goHome() => eventStream.push(onHomeClicked);

      protected Future<Option<IncentivizedAdResult>> showIncentivizedAd() =>
        Future<Option<IncentivizedAdResult>>.successful(LORVARELGame.instance.ads.showIncentivized(this.analyticsScreenName()));

      protected void showInterstitialAd() => LORVARELGame.instance.ads.showInterstitial(this.analyticsScreenName());

      protected void showButtons() => backing.buttons.SetActive(true);

      protected void showRateUsDialog() => backing.rateUsDialog.SetActive(true);

      protected void showInterstitialAndButtonsAndRateUs() {
        showInterstitialAd();
        showButtons();
        showRateUsDialog();
      }

      protected void refreshTimers(LevelCompletedData data, int currencyWinning) {
        // Every call makes new values. Subscribing writes "0 m" and "0" at once, then the tweens
        // count up to the floored distance (12.7 becomes 12) and to the coins won.
        var distance = RxRef.a(0);
        var coins = RxRef.a(0);
        distance.subscribe(v => backing.distanceText.text = $"{v} m");
        coins.subscribe(v => backing.coinsText.text = v.ToString());
        numbers.Add(new LinearTweenData(distance, Mathf.FloorToInt(data.distance), () => { }));
        numbers.Add(new LinearTweenData(coins, currencyWinning, () => { }));
      }

      /// <summary>
      /// Seconds as m:ss, or with hours as h:mm:ss.
      /// </summary>
      public static string timeFormat(int seconds, bool withHours) {
        var time = System.TimeSpan.FromSeconds(seconds);
        // For 3725 s, the hours form gives "1:02:05" and the other form gives 62 whole minutes, so
        // "62:05".
        return withHours ? $"{(int) time.TotalHours}:{time:mm\\:ss}" : $"{(int) time.TotalMinutes}:{time:ss}";
      }
    }
  }
}
