/*
 * After a won level, shows a reward box, opens it and reveals either a randomly picked locked car
 * to unlock or a coin prize that counts up. The coin prize can be doubled through an incentivized
 * ad, then flies into the player's balance before an outro shows the buttons. prepareForShowing
 * resets the flags and picks the winnings. onUpdate pops the box once the `numbers` tweens are
 * empty and opens it 1.5 s later, unless a tap on the box opens it first. currencyBoxOpened arms
 * `transfer`, startTransfer credits the coins and counts down to zero, and outro closes
 * everything. The bool flags guard each step so a repeated tap or a late delayed callback runs it
 * at most once.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Assets.Code.Configuration;
using Assets.Code.Currency;
using Assets.Code.DI.Loaded;
using Assets.Code.Models;
using Assets.Code.Screens.Coins;
using Assets.Code.Screens.Events;
using Assets.Code.Utils;
using com.beltelor.LORVARELLib.Components;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using com.beltelor.LORVARELLib.Reactive;
using com.beltelor.LORVARELGame.Analytics;
using UnityEngine;
using Random = System.Random;
using Unit = com.beltelor.LORVARELLib.Functional.Unit;

namespace Assets.Code.Screens.Forwarded {
  public class LevelFinishedScreenWithCoins : LevelFinishedScreen {
    [SerializeField] UIClickForwarder box = null;
    [SerializeField] protected WinningsBox winningsBox = null;
    [SerializeField] protected UIEventsHack buttonDisable = null;
    [SerializeField] CoinPool coinPool = null;

    public override LevelFinishedScreenBase.Init createScreen(
      IObserver<ScreenEvent> eventStream, WorldModel world, Audio coinCollectSound, IGameSpecificConfig config,
      LORVARELAnalytics analytics
    ) {
      return new Init(this, eventStream, world, coinCollectSound, (FKRsGameConfig)config, analytics);
    }

    public struct CarWinnings {
      public readonly CarsSkinModel car;

      public CarWinnings(CarsSkinModel car) { this.car = car; }
    }

    public struct CurrencyWinnings {
      public readonly int amount;
      public readonly int placeCoinMultiplier;

      public CurrencyWinnings(int amount) {
        this.amount = amount;
        placeCoinMultiplier = 1;
      }

      /// <summary>
      /// The amount is divided and rounded to the nearest integer, while the multiplier is only
      /// stored. For example, amount 250 with denominator 3 gives 83.33, which is stored as 83.
      /// </summary>
      public CurrencyWinnings(int amount, int multiplier, int denominator) {
        placeCoinMultiplier = multiplier;
        this.amount = Mathf.RoundToInt((float) amount / denominator);
      }
    }

    public class Init : LevelFinishedScreen.Init {
      private readonly LevelFinishedScreenWithCoins backing;
      private readonly WorldModel world;
      private readonly Audio coinCollectSound;
      private readonly FKRsGameConfig config;
      private readonly LORVARELAnalytics analytics;
      /// <summary>
      /// The coin count currently on display. Tweens move it toward currencyTarget or down to zero,
      /// and the subscription in the constructor copies every change into the box's text.
      /// </summary>
      protected readonly IRxRef<int> currencyCurrent = RxRef.a(0);
      protected int currencyTarget;
      private GameCoinsModel gameCoins;
      protected GameCoinsView gameCoinsView;
      private Random random = new Random();

      /// <summary>
      /// Left holds a car prize and right holds a coin prize. It is set only for won levels in
      /// prepareForShowing.
      /// </summary>
      protected Either<CarWinnings, CurrencyWinnings> winnings;

      public IObservable<Unit> onBoxShown => _onBoxShown;
      public IObservable<Either<CarWinnings, CurrencyWinnings>> onBoxOpened => _onBoxOpened;
      public IObservable<Unit> onCoinsCounted => _onCoinsCounted;

      private WinningsBox winningsBox => backing.winningsBox;
      /// <summary>
      /// Per-showing step flags, cleared together in prepareForShowing. `transfer` means collecting
      /// is armed, and `doubleUp` means a doubling tween is still running.
      /// </summary>
      private bool levelWon;
      private bool boxShown;
      private bool doubleUp = false;
      private bool  transfer = false;
      protected bool boxOpened;
      protected bool outroStarted;

      private Subject<Unit> _onBoxShown = new Subject<Unit>();
      private Subject<Either<CarWinnings, CurrencyWinnings>> _onBoxOpened =
        new Subject<Either<CarWinnings, CurrencyWinnings>>();
      private Subject<Unit> _onCoinsCounted = new Subject<Unit>();
      /// <summary>
      /// Holds the car-button click subscription so that a later showing can drop the old handler
      /// before adding a new one.
      /// </summary>
      private ISubscription lastsub;

      public Init(
        LevelFinishedScreenWithCoins backing, IObserver<ScreenEvent> eventStream, WorldModel world,
        Audio coinCollectSound, FKRsGameConfig config, LORVARELAnalytics analytics
      ) : base(backing, eventStream, world.binding) {
        this.backing = backing;
        this.world = world;
        this.coinCollectSound = coinCollectSound;
        this.config = config;
        this.analytics = analytics;

        // Tapping the box opens it at once. openBox's boxOpened guard stops this tap and the timed
        // open in onUpdate from both running.
        backing.box.onClick.subscribe(_ => {
          openBox(closedBoxActive: false, forceOpenedBoxActive: false, glitterActive: true, prizePopDelay: 0f);
        });

        currencyCurrent.subscribe(v => winningsBox.coinAmountText.text = v.ToString());

        winningsBox.doubleCoins.onClick.subscribe(unit => {
          winningsBox.doubleCoins.gameObject.SetActive(false);

          // If there is no ad result, collecting starts now. If the video was not watched, it
          // starts after 0.5 s. If it was watched, the target doubles once the double-up animation
          // ends (for example 120 becomes 240), the display tweens up, the animation reverses, and
          // only then does the transfer start.
          showIncentivizedAd().onComplete(resultOpt => {
            if (resultOpt.isSome) {
              resultOpt.get.videoWatched.onComplete(success => {
                if (success) {
                  doubleUp = true;
                  winningsBox.doubleUpAnimation.gameObject.SetActive(true);
                  winningsBox.doubleUpAnimation.DORestart();
                  ASync.WithDelay(winningsBox.doubleUpAnimation.duration, () => {
                    currencyTarget *= 2;
                    numbers.Add(new LinearTweenData(currencyCurrent, currencyTarget, () => {
                      doubleUp = false;
                      winningsBox.doubleUpAnimation.DOPlayBackwards();
                      ASync.WithDelay(winningsBox.doubleUpAnimation.duration, startTransfer);
                    }));
                  });
                }
                else {
                  ASync.WithDelay(0.5f, startTransfer);
                }
              });
            }
            else {
              startTransfer();
            }
          });
        });

        // @formatter:off
        winningsBox.boxOpenCoins.gameObject.uiClick().subscribe(_ => {
            // Taps on the opened coin box are ignored while any number tween or a doubling is
            // still running, so the player collects only a settled amount.
            if (numbers.Count > 0 || doubleUp) return;
            winningsBox.doubleCoins.gameObject.SetActive(false);
            startTransfer();
          }
        );
        // @formatter:on
      }

      protected override ScreenEvent onHomeClicked => ScreenEventHomeClicked.instance;

      /// <summary>
      /// Runs only once collecting has been armed, and it disarms at once, so every caller after
      /// the first returns without effect.
      /// </summary>
      protected void startTransfer() {
        if (!transfer) return;
        transfer = false;
        // The balance gets the displayed value, which already includes any doubling, before the
        // display counts down to zero. The count-down's completion starts the outro.
        gameCoins.coins += currencyCurrent.value;
        var tween = new LinearTweenData(currencyCurrent, 0, outro);
        numbers.Add(tween);
        // Fifteen coins fly for the same duration as the count-down. The target position is passed
        // as a function, so it is read when the coins need it rather than now.
        CoinTransferAnimation.spawnNewCoins(
          15, tween.duration, coinCollectSound.some(), backing.transform, backing.coinPool.pool,
          () => gameCoinsView.iconPosition);
      }

      /// <summary>
      /// Shows and plays both flash particle systems, or stops and hides them. A failure is logged
      /// together with whether the box reference is null and whether the backing object still
      /// converts to true.
      /// </summary>
      protected void setParticleSystemsActive(bool value) {
        try {
          winningsBox.openingFlash.gameObject.SetActive(value);
          winningsBox.openingFlashBang.gameObject.SetActive(value);

          if (value) {
            winningsBox.openingFlash.Play();
            winningsBox.openingFlashBang.Play();
          }
          else {
            winningsBox.openingFlash.Stop();
            winningsBox.openingFlashBang.Stop();
          }
        }
        catch (System.Exception e) {
          Log.error(
            $"Error when activating/deactivating particles {nameof(winningsBox)} {winningsBox == null}" +
            $", LevelFinishedScreenWithCoins {(bool) backing}", e);
        }
      }

      /// <summary>
      /// The boxOpened guard keeps the open to a single run. Observers receive the winnings before
      /// any visuals change, and after a 0.25 s delay the closed box, glitter and flash are set
      /// from the arguments.
      /// </summary>
      protected virtual void openBox(bool closedBoxActive, bool forceOpenedBoxActive, bool glitterActive, float prizePopDelay) {
        if (boxOpened) return;
        boxOpened = true;
        _onBoxOpened.push(winnings);
        setParticleSystemsActive(true);
        ASync.WithDelay(0.25f, () => {
          winningsBox.boxClosed.gameObject.SetActive(closedBoxActive);
          winningsBox.glitter.gameObject.SetActive(glitterActive);
          winningsBox.openingFlashBang.gameObject.SetActive(glitterActive);
          winningsBox.glitter.Play();
          if (forceOpenedBoxActive) winningsBox.boxOpenCoins.gameObject.SetActive(true);
          ASync.WithDelay(prizePopDelay, () => {
            // A car prize shows the car button and unlocks the car after 1.5 s. The button's own
            // click handler from prepareForShowing can also unlock it, and outro's guard makes
            // sure only one outro plays. A coin prize counts the display up to its amount and then
            // calls currencyBoxOpened.
            winnings.voidFold(car => {
              winningsBox.carButton.gameObject.SetActive(true);
              ASync.WithDelay(1.5f, () => {
                car.car.unlockPermanently();
                outro();
              });
            }, currency => {
              winningsBox.boxOpenCoins.gameObject.SetActive(true);
              gameCoinsView.gameObject.SetActive(true);
              currencyTarget = currency.amount;
              numbers.Add(new LinearTweenData(currencyCurrent, currencyTarget, () => currencyBoxOpened(currency)));
            });
          });
        });
      }

      /// <summary>
      /// The availability check is reported to analytics in both cases. If an ad is available, the
      /// double button appears and collecting is armed only after its animation, leaving the player
      /// to tap the coins or the double button. Otherwise collecting is armed now and starts on its
      /// own after 2 s.
      /// </summary>
      protected virtual void currencyBoxOpened(CurrencyWinnings currency) {
        System.Action startTransferDelayed = () => transfer = true;
        var allowed = gameCoins.incentivizedAdAvailable.value;
        analytics.report(new AE_LORVARELAds_IncentivizedButtonRender(allowed, nameof(LevelFinishedScreenWithCoins)));
        if (allowed) {
          winningsBox.doubleCoins.gameObject.SetActive(true);
          winningsBox.doubleAdAnimation.DORestart();
          ASync.WithDelay(winningsBox.doubleAdAnimation.duration, startTransferDelayed);
        }
        else {
          startTransferDelayed();
          ASync.WithDelay(2f, startTransfer);
        }
      }

      /// <summary>
      /// The pop animation plays in reverse while the back button is blocked. When it ends,
      /// onCoinsCounted fires, the box, car button, particles and coin view are hidden, and the
      /// rate-us dialog and buttons are shown.
      /// </summary>
      protected virtual void outro() {
        if (outroStarted) return;
        outroStarted = true;

        winningsBox.boxPopAnimation.DOPlayBackwards();
        particlesAnimating = true;
        ASync.WithDelay(winningsBox.boxPopAnimation.duration, () => {
          _onCoinsCounted.push(F.unit);
          particlesAnimating = false;
          winningsBox.doubleUpAnimation.gameObject.SetActive(false);
          winningsBox.gameObject.SetActive(false);
          winningsBox.carButton.gameObject.SetActive(false);
          backing.buttonDisable.gameObject.SetActive(false);
          setParticleSystemsActive(false);
          winningsBox.glitter.gameObject.SetActive(false);
          winningsBox.glitter.Stop();
          gameCoinsView.gameObject.SetActive(false);
          showRateUsDialog();
          showButtons();
        });
      }

      /// <summary>
      /// A car wins only when at least one car is still locked and either this finish count is in
      /// the guaranteed list or a roll in [0, 1) is at most baseCarWinningChance. The car is then
      /// picked uniformly from the eligible list. Any other outcome is the given coin amount.
      /// </summary>
      protected virtual Either<CarWinnings, CurrencyWinnings> getRandomWinnings(
        uint finishedTimes, LevelFinishRewards rewards, List<CarsSkinModel> eligibleCars,
        int currencyWinnings, Option<FinishPlace> placeFinishedOpt
      ) {
        if (eligibleCars.Count > 0 &&
            (rewards.guaranteedCarWinningAfter.Contains(finishedTimes) ||
             random.NextDouble() <= rewards.baseCarWinningChance)
        ) {
          return new Either<CarWinnings, CurrencyWinnings>(
            new CarWinnings(eligibleCars[random.Next(0, eligibleCars.Count)]));
        }

        return new Either<CarWinnings, CurrencyWinnings>(new CurrencyWinnings(currencyWinnings));
      }

      /// <summary>
      /// The result is floored. For example, distance 100, coinsPerUnit 0.5, a random bonus of 0.2
      /// from randomBar and maxSpeed 60 give 100 × 0.5 × 1.2 × 30 / 60 = 30 coins.
      /// </summary>
      private int generateCurrencyWinnings(float distance, float maxSpeed, LevelFinishRewards rewards) => Mathf.FloorToInt(
        distance * rewards.coinsPerUnit *
        (1 + random.nextFloat(rewards.randomBar.from, rewards.randomBar.to)) *
        30f / maxSpeed
      );

      private void hideAll() {
        backing.buttonDisable.gameObject.SetActive(false);
        winningsBox.boxClosed.gameObject.SetActive(false);
        winningsBox.boxOpenCoins.gameObject.SetActive(false);
        winningsBox.gameObject.SetActive(false);
        winningsBox.doubleCoins.gameObject.SetActive(false);
      }

      /// <summary>
      /// The gameCoinsTpl argument must be Some, because `.get` is read without a check.
      /// </summary>
      public override void prepareForShowing(
        LevelId levelId, LevelCompletedData data,
        Option<AdvancedLevelResult> advancedResult, Option<System.Tpl<GameCoinsModel, GameCoinsView>> gameCoinsTpl, bool firstPlayExperience
      ) {
        base.prepareForShowing(levelId, data, advancedResult, gameCoinsTpl, firstPlayExperience);

        this.gameCoins = gameCoinsTpl.get._1;
        this.gameCoinsView = gameCoinsTpl.get._2;

        hideAll();

        // currencyWinning stays 0 for a lost level, and winnings keep whatever an earlier showing
        // set.
        levelWon = data.won;
        var currencyWinning = 0;

        if (levelWon) {
          var rewards = config.levelFinishSettings;
          var eligibleCars = world.carsSkinModels.Where(c => !c.isUnlocked.value).ToList();
          var coinMultiplier = data.coinMultiplier.getOrElse(1f);
          // The cast truncates. For example, 30 coins with a 1.5 multiplier give 45, and a missing
          // multiplier counts as 1.
          currencyWinning = (int) (generateCurrencyWinnings(data.distance, data.maxSpeed, rewards) * coinMultiplier);

          winnings = getRandomWinnings(data.finishedTimes.value, rewards, eligibleCars, currencyWinning,
            data.finishPlaceOpt);

          winnings.voidFold(car => {
            winningsBox.carButton.setModel(car.car);
            // The previous handler is dropped so handlers don't pile up across showings. The new
            // one removes itself after one click, unlocks the car and starts the outro.
            lastsub?.unsubscribe();
            lastsub = winningsBox.carButton.gameObject.uiClick().subscribe((unit, sub) => {
              car.car.unlockPermanently();
              sub.unsubscribe();
              outro();
            });
          }, currency => {
            currencyTarget = currency.amount;
          });

          backing.buttonDisable.gameObject.SetActive(true);
          winningsBox.boxClosed.gameObject.SetActive(true);
          winningsBox.boxOpenCoins.gameObject.SetActive(false);
          winningsBox.gameObject.SetActive(false);

          // Reset state
          transfer = doubleUp = boxOpened = outroStarted = boxShown = false;
        }

        // The timers are refreshed for won and lost levels alike, using the coin amount computed
        // above.
        refreshTimers(data, currencyWinning);

        // Interstitial ads and follow-ups are skipped on a test-mode restart. A loss goes straight
        // to the interstitial, buttons and rate-us dialog.
        if (!data.testModeRestart) {
          if (levelWon) {
            showInterstitialAd();
          }
          else {
            showInterstitialAndButtonsAndRateUs();
          }
        }
      }

      protected override void onUpdate() {
        base.onUpdate();

        // The shine rotates 15 degrees per second after the box opens.
        if (boxOpened) {
          winningsBox.spinningShine.transform.Rotate(new Vector3(0, 0, 1), Time.deltaTime * 15f);
        }

        // The box pops once per showing, only after a win and only once no number tweens remain.
        // Back presses stay blocked until the timed open 1.5 s later.
        if (!boxShown && levelWon && numbers.Count == 0) {
          winningsBox.gameObject.SetActive(true);
          winningsBox.boxPopAnimation.DORestart();
          boxShown = true;
          particlesAnimating = true;
          _onBoxShown.push(F.unit);
          ASync.WithDelay(1.5f, () => {
            openBox(closedBoxActive: false, forceOpenedBoxActive: false, glitterActive: true, prizePopDelay: 0f);
            particlesAnimating = false;
          });
        }
      }

      private bool particlesAnimating;

      /// <summary>
      /// While an animation is playing, the back press is reported as handled, so the base screen
      /// never sees it.
      /// </summary>
      public override bool handleBack() {
        if (particlesAnimating) return true;
        return base.handleBack();
      }
    }
  }
}
