/*
 * Tests the menu screens by loading their backing components, clicking buttons, and checking panel
 * visibility, started levels and the events pushed to a shared subject. Two plain GameObjects are
 * injected as the level select panel's buttons, so clicking one stands for choosing level 1 or
 * level 2. Screens are built with createScreen over the events subject and a WorldModel whose
 * prefix is "Desert". The later tests cover screen names, member forwarding and the no-op
 * offerwall's analytics event.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code;
using Assets.Code.Models;
using Assets.Code.Screens;
using Assets.Code.Screens.Bindings;
using Assets.Code.Screens.enums;
using Assets.Code.Screens.Events;
using Assets.Code.Screens.Events.EventData;
using Assets.Code.Screens.Forwarded;
using Assets.Code.Screens.ScreenElements;
using com.beltelor.GoogleAnalytics;
using com.beltelor.LORVARELGame;
using com.beltelor.LORVARELGame.Offerwalls;
using com.beltelor.LORVARELLib.Reactive;
using Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests {
  public class ScreensTests : SceneTest {
    /// <summary>
    /// Everything a screen pushes is copied into pushed by the subscription made in the
    /// constructor, so tests can assert on the order of events.
    /// </summary>
    readonly Subject<ScreenEvent> events = new Subject<ScreenEvent>();
    readonly List<ScreenEvent> pushed = new List<ScreenEvent>();
    readonly List<int> started = new List<int>();
    /// <summary>
    /// These two objects replace the panel's level buttons; index 0 is level 1 and index 1 is level
    /// 2.
    /// </summary>
    readonly GameObject[] levelButtons = { new GameObject("level 1"), new GameObject("level 2") };

    public ScreensTests() { events.subscribe(pushed.Add); }

    internal WorldModel world(System.Action<WorldBinding> scene = null) =>
      new WorldModel(load<WorldBinding>(w => { StandIn.set(w, "_prefix", "Desert"); scene?.Invoke(w); }));

    /// <summary>
    /// Loads the screen's backing component and writes the two test buttons into the
    /// LevelSelectPanelBase found under "levelSelectPanel".
    /// </summary>
    T levelSelect<T>() where T : LevelSelectScreen => load<T>(s =>
      StandIn.set(s.transform.FindChild("levelSelectPanel").gameObject.GetComponent<LevelSelectPanelBase>(), "levelButtons", levelButtons));

    /// <summary>
    /// Splits the path on '/' and walks FindChild one name at a time from c's transform, so
    /// "levelInfoPanel/title" finds title under levelInfoPanel.
    /// </summary>
    static GameObject part(Component c, string path) =>
      path.Split('/').Aggregate(c.transform, (t, name) => t.FindChild(name)).gameObject;

    [Fact]
    public void loadingScreenShowsAndIsLeftOutOfHistory() {
      var loading = new LoadingScreen.Init(load<LoadingScreen>());
      loading.gameObject.SetActive(false);
      loading.onBecomeActive();
      Assert.True(loading.gameObject.activeSelf);
      // Leaving the loading screen hides it and returns false, which keeps it out of the screen
      // history.
      Assert.False(loading.onLeaveTo(loading));
      Assert.False(loading.gameObject.activeSelf);
    }

    [Fact]
    public void levelButtonStartsItsLevel() {
      var screen = levelSelect<LevelSelectScreen>().createScreen(events, world());
      screen.levelStart.subscribe(id => started.Add(((LevelNumber) id).value));
      // Clicking the second button starts level 2 directly on the plain level select screen.
      StandIn.click(levelButtons[1]);
      Assert.Equal(new[] { 2 }, started);
    }

    [Fact]
    public void advancedLevelSelectOpensTheInfoPanelOnlyForPlayableLevels() {
      var backing = levelSelect<LevelSelectScreenAdvanced>();
      var screen = backing.createScreen(events, world());
      screen.levelStart.subscribe(id => started.Add(((LevelNumber) id).value));
      var info = part(backing, "levelInfoPanel");

      // Level 2 is not playable here, so its click opens nothing. Level 1 opens the info panel
      // titled with the prefix and number, and its play button hides the panel and starts level 1.
      StandIn.click(levelButtons[1]);
      Assert.False(info.activeSelf);
      StandIn.click(levelButtons[0]);
      Assert.True(info.activeSelf);
      Assert.Equal("Desert Level 1", part(backing, "levelInfoPanel/title").GetComponent<Text>().text);
      StandIn.click(part(backing, "levelInfoPanel/_playButton"));
      Assert.False(info.activeSelf);
      Assert.Equal(new[] { 1 }, started);

      // The close button and the first back press both hide the panel; back returns true only
      // while there is a panel to close. Neither starts a level, so started stays at 1.
      StandIn.click(levelButtons[0]);
      StandIn.click(part(backing, "levelInfoPanel/_closeButton"));
      Assert.False(info.activeSelf);
      StandIn.click(levelButtons[0]);
      Assert.True(screen.handleBack());
      Assert.False(info.activeSelf);
      Assert.False(screen.handleBack());
      Assert.Equal(new[] { 1 }, started);
    }

    [Fact]
    public void refillPanelPushesItsThreeRequests() {
      var backing = levelSelect<LevelSelectScreenAdvanced>();
      var screen = backing.createScreen(events, world());
      var refill = part(backing, "gasRefillPanel");
      Assert.False(refill.activeSelf);
      StandIn.click(part(backing, "refillButton"));
      Assert.True(refill.activeSelf);
      // The three buttons push one ScreenEventRefillClicked each, in the order free, buy and watch
      // ad, and all carry the screen name "Level Select".
      foreach (var button in new[] { "_freeRefill", "_buyRefill", "_watchVideo" }) StandIn.click(part(refill.transform, button));
      Assert.Equal(
        new[] { ScreenEventRefillClicked.Mode.Free, ScreenEventRefillClicked.Mode.Buy, ScreenEventRefillClicked.Mode.WatchAd },
        pushed.Cast<ScreenEventRefillClicked>().Select(e => e.mode));
      Assert.All(pushed.Cast<ScreenEventRefillClicked>(), e => Assert.Equal("Level Select", e.screenName));
      // Back closes an open refill panel, just as its close button does.
      Assert.True(screen.handleBack());
      Assert.False(refill.activeSelf);
      StandIn.click(part(backing, "refillButton"));
      StandIn.click(part(refill.transform, "_closeButton"));
      Assert.False(refill.activeSelf);
    }

    /// <summary>
    /// Overrides only nameSuffix, so the analytics name shows how the suffix is appended.
    /// </summary>
    class Suffixed : ForwardedScreen<IScreen> {
      public Suffixed(IScreen backing) : base(backing) { }
      public override string nameSuffix => "Win";
    }

    [Fact]
    public void screenNamesJoinTheSpacedTypeAndTheSuffix() {
      var loading = new LoadingScreen.Init(load<LoadingScreen>());
      // The enum name is split into words, "Level Finished", and a suffix is added after a space,
      // as in "Loading Win".
      Assert.Equal("Level Finished", DefaultScreen.computeBaseScreenName(ScreensEnum.LevelFinished));
      Assert.Equal("Loading", loading.analyticsScreenName());
      Assert.Equal("Loading Win", new Suffixed(loading).analyticsScreenName());
      // Matches when the screen's type is among the listed enum values.
      Assert.True(loading.isScreenNameInList(new[] { ScreensEnum.LevelSelect, ScreensEnum.Loading }));
      Assert.False(loading.isScreenNameInList(new[] { ScreensEnum.LevelSelect }));
    }

    [Fact]
    public void forwardedScreenPassesEachMemberToItsBacking() {
      var backing = levelSelect<LevelSelectScreenAdvanced>();
      var inner = backing.createScreen(events, world());
      var screen = new ForwardedScreen<IScreen>(inner);
      // Each property of the forwarding screen must equal the same property of the wrapped screen.
      Assert.Equal(
        (inner.baseScreenName, inner.nameSuffix, inner.gameObject, inner.useBackground, inner.screenType, inner.tags, inner.blockScreenEvents),
        (screen.baseScreenName, screen.nameSuffix, screen.gameObject, screen.useBackground, screen.screenType, screen.tags, screen.blockScreenEvents));
      StandIn.click(levelButtons[0]);
      Assert.True(screen.handleBack());
      // Leaving through the forwarder hides the backing object. Becoming active shows it again
      // with the info panel closed, even though it was opened just before.
      Assert.True(screen.onLeaveTo(inner));
      Assert.False(backing.gameObject.activeSelf);
      StandIn.click(levelButtons[0]);
      screen.onBecomeActive();
      Assert.True(backing.gameObject.activeSelf);
      Assert.False(part(backing, "levelInfoPanel").activeSelf);
    }

    /// <summary>
    /// Records only category, action and label joined by '/', and ignores the other parameters.
    /// </summary>
    class RecordingClient : Client {
      public readonly List<string> events = new List<string>();
      public void Event(string category = null, string action = null, string label = null, int? value = null,
        IDictionary<IMetric, uint> metricValues = null, IDictionary<IDimension, string> dimensionValues = null) =>
        events.Add($"{category}/{action}/{label}");
    }

    [Fact]
    public void noOpOfferwallShowReportsNotReadyToGA() {
      var client = new RecordingClient();
      // Initialising with the recording client routes the offerwall's analytics event into
      // client.events.
      LORVARELGame.init(client, new AdsStandIn());
      NoOpOfferwall.instance.show();
      Assert.Equal(new[] { "offerwall/show-noop/not-ready" }, client.events);
    }
  }
}
