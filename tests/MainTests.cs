/*
 * Plays the game once through Main with its world's prefabs swapped for loaded screens: loading,
 * level select, the info panel, a level started and left, then a level driven to the finish, the
 * coin box opened and the way home. Each step starts from the screen the previous one left, so the
 * order of steps matters.
 */
using Assets.Code;
using Assets.Code.DI.Loaded;
using Assets.Code.Screens.Forwarded;
using Assets.Code.Screens.PlayUI;
using Assets.Code.Screens.ScreenElements;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class MainTests : SceneTest {
    [Fact]
    public void theGameRunsFromLevelSelectThroughAWinBackHome() {
      var levelButton = new GameObject("level 1");
      var levelSelect = load<LevelSelectScreenAdvanced>(s =>
        StandIn.set(s.transform.FindChild("levelSelectPanel").gameObject.GetComponent<LevelSelectPanelBase>(), "levelButtons", new[] { levelButton }));
      var levelFinished = load<LevelFinishedScreenWithCoins>();
      var main = load<Main>(m => {
        var world = m.transform.FindChild("world").gameObject.GetComponent<WorldBinding>();
        world.levelSelectScreenPrefab = levelSelect;
        world.finishScreenPrefab = levelFinished;
        world.playUIPrefab = load<TrainsPlayUI>();
        StandIn.set(m, "coinCollectSound", new Audio());
      });
      var car = main.transform.FindChild("world").FindChild("carPhysics").gameObject.GetComponent<BaseCar>();
      var infoPanel = levelSelect.transform.FindChild("levelInfoPanel").gameObject;

      // Loading lasts one frame before level select opens.
      StandIn.frame();
      Assert.Equal("Loading", main.screen.baseScreenName);
      StandIn.frame();
      Assert.Equal("Level Select", main.screen.baseScreenName);
      StandIn.click(levelButton);
      // Escape with the info panel open closes the panel and stays on level select.
      StandIn.press(KeyCode.Escape);
      StandIn.frame();
      Assert.False(infoPanel.activeSelf);
      Assert.Equal("Level Select", main.screen.baseScreenName);

      StandIn.click(levelButton);
      StandIn.click(infoPanel.transform.FindChild("_playButton").gameObject);
      Assert.Equal("Play", main.screen.baseScreenName);
      // Escape during play goes back to level select.
      StandIn.press(KeyCode.Escape);
      StandIn.frame();
      Assert.Equal("Level Select", main.screen.baseScreenName);

      StandIn.click(levelButton);
      StandIn.click(infoPanel.transform.FindChild("_playButton").gameObject);
      // Right is held for 100 frames to drive the car, then the finish is reached by firing a
      // trigger against a collider tagged Finish, which switches to Level Finished at once.
      StandIn.hold(KeyCode.RightArrow, true);
      frames(100);
      StandIn.hold(KeyCode.RightArrow, false);
      StandIn.trigger(car.GetComponent<Collider2D>(), new GameObject("finish") { tag = SRTags.Finish }.AddComponent<Collider2D>());
      Assert.Equal("Level Finished", main.screen.baseScreenName);
      // Waits for the coin box before opening it, then gives the coins time to be banked.
      frames(250);
      StandIn.click(levelFinished.transform.FindChild("winningsBox").FindChild("boxOpenCoins").gameObject);
      frames(150);
      Assert.True(main.gameCoins.coins > 0);

      StandIn.press(KeyCode.Escape);
      StandIn.frame();
      Assert.Equal("Level Select", main.screen.baseScreenName);
    }
  }
}
