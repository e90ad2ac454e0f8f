using System.Collections.Generic;
using System.Linq;
using Assets.Code;
using Assets.Code.Configuration;
using Assets.Code.Currency;
using Assets.Code.DI.Loaded;
using Assets.Code.Models;
using Assets.Code.Screens.Coins;
using Assets.Code.Screens.Events;
using Assets.Code.Screens.Forwarded;
using com.beltelor.GoogleAnalytics;
using com.beltelor.LORVARELGame;
using com.beltelor.LORVARELGame.Analytics;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using Services;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class LevelFinishedTests : SceneTest {
    readonly AdsStandIn ads = new AdsStandIn();
    readonly AnalyticsStandIn analytics = new AnalyticsStandIn();
    readonly FKRsGameConfig config = new FKRsGameConfig();
    readonly Subject<ScreenEvent> events = new Subject<ScreenEvent>();
    readonly List<ScreenEvent> pushed = new List<ScreenEvent>();
    readonly GameCoinsModel wallet;
    readonly GameCoinsView walletView;
    readonly LevelFinishedScreenWithCoins backing;
    LevelFinishedScreenBase.Init screen;
    WinningsBox box => backing.transform.FindChild("winningsBox").gameObject.GetComponent<WinningsBox>();
    GameObject part(string name) => backing.transform.FindChild(name).gameObject;

    public LevelFinishedTests() {
      // The analytics client is a no-op, and the ads object decides whether a video is on offer.
      LORVARELGame.init(new ClientNoOpImpl(), ads);
      // Every screen event the screen pushes is kept here so the tests can assert on it.
      events.subscribe(pushed.Add);
      wallet = new GameCoinsModel(ads);
      walletView = load<GameCoinsView>();
      backing = load<LevelFinishedScreenWithCoins>();
      // A bar from 0.1 to 0.1 pins the random bonus at 0.1, which the coin sum in show relies on.
      config.levelFinishSettings.randomBar = new LevelFinishRewards.Range { from = 0.1f, to = 0.1f };
      // No guaranteed car wins and a zero chance mean no car prize unless a test raises the
      // chance.
      config.levelFinishSettings.guaranteedCarWinningAfter = new uint[0];
      config.levelFinishSettings.baseCarWinningChance = 0;
    }

    void show(bool won, int cars = 0) {
      // ??= makes later calls reuse the first screen, so a second show re-shows that same screen.
      screen ??= backing.createScreen(events, new WorldModel(load<WorldBinding>(w => w.cars = new CarSprites[cars])),
        new Audio(), config, analytics);
      // distance 500 at top speed 60 with a 0.1 bonus: floor(500 * 0.2 * 1.1 * 30 / 60) = 55 coins
      screen.prepareForShowing(new LevelId(new LevelNumber(1)), new LevelCompletedData(won, 500, 60, RxRef.a(1u)),
        Option<AdvancedLevelResult>.None, new System.Tpl<GameCoinsModel, GameCoinsView>(wallet, walletView).some(), false);
    }

    /// <summary>
    /// Assumes frames of 0.02 s: 0.5 s is 25 frames and 1.1 s is 55.
    /// </summary>
    static void seconds(float s) => frames(Mathf.RoundToInt(s / 0.02f));

    [Fact]
    public void aWinCountsTheCoinsDoublesThemThroughTheVideoAndBanksThem() {
      show(won: true);
      seconds(0.5f);
      Assert.False(box.gameObject.activeSelf);
      seconds(0.6f);
      Assert.Equal("500 m", part("distanceText").GetComponent<UnityEngine.UI.Text>().text);
      Assert.Equal("55", part("coinsText").GetComponent<UnityEngine.UI.Text>().text);
      Assert.True(box.gameObject.activeSelf);
      Assert.True(box.boxPopAnimation.playedForward);
      // Back is handled while the count runs, but no screen event is pushed yet.
      Assert.True(screen.handleBack());
      Assert.Empty(pushed);

      seconds(3f);
      Assert.Equal("55", box.coinAmountText.text);
      Assert.True(box.doubleCoins.gameObject.activeSelf);
      var render = Assert.IsType<AE_LORVARELAds_IncentivizedButtonRender>(analytics.events.Single());
      // With the video on offer, the single analytics event records the double button as allowed.
      Assert.True(render.allowed);

      seconds(1f);
      StandIn.click(box.doubleCoins.gameObject);
      Assert.False(box.doubleCoins.gameObject.activeSelf);
      seconds(2.1f);
      Assert.Equal("110", box.coinAmountText.text);
      seconds(1.1f);
      // By 8.3 s after show the doubled 110 is banked.
      Assert.Equal(110, wallet.coins);
      seconds(2.5f);
      Assert.Equal("0", box.coinAmountText.text);
      Assert.Equal(15, part("coinPool").GetComponent<CoinPool>().pool.Count);
      Assert.True(part("buttons").activeSelf);
      Assert.True(part("rateUsDialog").activeSelf);
      Assert.False(box.gameObject.activeSelf);
    }

    [Fact]
    public void withoutAnAdTheCoinsTransferAfterTwoSeconds() {
      ads.incentivizedAdAvailable.value = false;
      show(won: true);
      seconds(4.1f);
      Assert.False(box.doubleCoins.gameObject.activeSelf);
      // With no video the coins wait; they are banked between 4.1 s and 6.1 s after show.
      Assert.Equal(0, wallet.coins);
      seconds(2f);
      Assert.Equal(55, wallet.coins);
      seconds(2.5f);
      Assert.True(part("buttons").activeSelf);
    }

    [Fact]
    public void aCarPrizeIsUnlockedByATap() {
      config.levelFinishSettings.baseCarWinningChance = 1;
      show(won: true, cars: 1);
      var car = box.carButton.model;
      Assert.False(car.isUnlocked.value);
      seconds(3f);
      Assert.True(box.carButton.gameObject.activeSelf);
      StandIn.click(box.carButton.gameObject);
      Assert.True(car.isUnlocked.value);
      seconds(1.5f);
      Assert.True(part("buttons").activeSelf);
      // A car prize banks no coins.
      Assert.Equal(0, wallet.coins);
    }

    [Fact]
    public void aShowingLeftMidCountLeavesNoCountBehind() {
      ads.incentivizedAdAvailable.value = false;
      show(won: true);
      seconds(3.2f);
      // Back is pressed while the counter is part way, between 1 and 54.
      Assert.InRange(int.Parse(box.coinAmountText.text), 1, 54);
      Assert.True(screen.handleBack());
      Assert.Equal(ScreenEventHomeClicked.instance, pushed.Single());
      backing.gameObject.SetActive(false);

      show(won: true);
      seconds(7f);
      // The second showing banks 55 once, so nothing from the cut-off count is added to it.
      Assert.Equal(55, wallet.coins);
    }

    [Fact]
    public void aLossShowsTheButtonsAtOnceAndHomeGoesHome() {
      show(won: false);
      Assert.True(part("buttons").activeSelf);
      seconds(2f);
      Assert.False(box.gameObject.activeSelf);
      StandIn.click(part("homeButton"));
      Assert.True(screen.handleBack());
      // The home button and the back key both push the same home event.
      Assert.Equal(new ScreenEvent[] { ScreenEventHomeClicked.instance, ScreenEventHomeClicked.instance }, pushed);
    }
  }
}
