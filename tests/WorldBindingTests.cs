/*
 * Checks how WorldBinding derives level labels, scene names, achievements, starting HP, icons and
 * notification texts from its fields. world() loads a binding with the prefix "Desert", 3 levels
 * and a label offset of 10, and lets each test write more fields first. The static helper some
 * builds filled option values, and PlayTests also uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Code;
using Assets.Code.Models;
using com.beltelor.LORVARELGame.unity_serialization;
using com.beltelor.LORVARELLib.Data;
using UnityEngine;
using Xunit;
using static Assets.Code.WorldBinding;

namespace Game.Tests {
  public class WorldBindingTests : SceneTest {
    WorldBinding world(Action<WorldBinding> scene = null) => load<WorldBinding>(w => {
      StandIn.set(w, "_prefix", "Desert");
      StandIn.set(w, "_numberOfLevels", 3);
      StandIn.set(w, "levelIndexOffset", 10);
      scene?.Invoke(w);
    });

    static RuntimeSceneRef scene(string name) {
      var sceneRef = new RuntimeSceneRef();
      StandIn.set(sceneRef, "_sceneName", name);
      return sceneRef;
    }

    /// <summary>
    /// Builds an option of type O that is marked present and holds value. The new() constraint lets
    /// any option subclass with a parameterless constructor be made this way.
    /// </summary>
    internal static O some<O, A>(A value) where O : UnityOption<A>, new() {
      var option = new O();
      StandIn.set(option, "_isSome", true);
      StandIn.set(option, "_value", value);
      return option;
    }

    [Fact]
    public void labelsCountFromOneWithTheOffset() {
      var binding = world();
      // Level 3 plus the offset of 10 gives "Desert Level 13", and all labels run from 11 to 13.
      // Without block levels, the scene names are the same strings.
      Assert.Equal("Desert Level 13", binding.getLevelLabel(new LevelNumber(3)));
      Assert.Equal(new[] { "Desert Level 11", "Desert Level 12", "Desert Level 13" }, binding.getAllLevelLabels());
      Assert.Equal(binding.getAllLevelLabels(), binding.getAllSceneNames());
    }

    [Fact]
    public void blockBuiltLevelsNameEachSceneOnceWithTheWorldDataScene() {
      var blocks = new LevelsFromBlocks {
        levels = new[] {
          new LevelFromBlocks(new[] { new LevelFromBlocks.BlockData(scene("a")), new LevelFromBlocks.BlockData(scene("b")) }),
          new LevelFromBlocks(new[] { new LevelFromBlocks.BlockData(scene("a")) })
        },
        worldDataScene = scene("data")
      };
      // Scenes are listed once each in first-seen order: a and b from the first level, with the
      // repeated a dropped, then the world data scene last. The level count comes from the two
      // block levels, not the field's 3.
      var binding = world(w => w.levelsFromBlocks = some<LevelsFromBlocksOpt, LevelsFromBlocks>(blocks));
      Assert.Equal(new[] { "a", "b", "data" }, binding.getAllSceneNames());
      Assert.Equal(2, binding.numberOfLevels);
    }

    [Fact]
    public void achievementsAreFoundByLevelOnlyAfterAdvancedInit() {
      var second = new LevelAchievments { sceneRef = scene("Desert Level 2") };
      var levelTwo = new LevelId(new LevelNumber(2));
      // Console output is captured so the missing-achievement message can be checked, and the
      // finally block restores the original writer.
      var output = new StringWriter();
      var console = Console.Out;
      Console.SetOut(output);
      try {
        var basic = world(w => StandIn.set(w, "achievements", new List<LevelAchievments> { second }));
        basic.init();
        // A basic binding does not match achievements to levels by scene name, while an advanced
        // one returns the entry whose scene is "Desert Level 2".
        Assert.NotSame(second, basic.getAchievements(levelTwo));
        var advanced = world(w => {
          w.advancedMode = true;
          StandIn.set(w, "achievements", new List<LevelAchievments> { second });
        });
        advanced.init();
        Assert.Same(second, advanced.getAchievements(levelTwo));
        // A level with no entry gets a value whose levelNumber is -2, and the message naming
        // LevelId(5) is written to the console.
        Assert.Equal(new LevelNumber(-2), advanced.getAchievements(new LevelId(new LevelNumber(5))).levelNumber);
      }
      finally { Console.SetOut(console); }
      Assert.Contains("No achievements for LevelId(5)!", output.ToString());
    }

    [Fact]
    public void achievementDescriptionsNameTheirChallenge() {
      string describe(AchievementType type, int value) => new Achievment { type = type, value = value }.description();
      Assert.Equal("Do 1 Backflip", describe(AchievementType.BACKFLIPS, 1));
      Assert.Equal("Do 3 Frontflips", describe(AchievementType.FRONTFLIPS, 3));
      Assert.Equal("Find special star", describe(AchievementType.STAR, 0));
      // A time of 75 seconds is written as minutes and seconds, "1:15". An undefined type value
      // throws ArgumentOutOfRangeException.
      Assert.Equal("Complete level in 1:15", describe(AchievementType.TIME, 75));
      Assert.Equal("[STAR]", new Achievment { type = AchievementType.STAR, value = 4 }.ToString());
      Assert.Throws<ArgumentOutOfRangeException>(() => describe((AchievementType) 9, 1));
    }

    [Fact]
    public void playerStartingHpIsNoneWhenUnsetAndAtLeastOne() {
      Assert.False(world().playerStartingHp.isSome);
      // An unset value gives none, and a set value is clamped to at least 1, so -5 becomes 1 while
      // 3 stays 3.
      Assert.Equal(1u, world(w => StandIn.set(w, "_playerStartingHp", some<UnityOptionInt, int>(-5))).playerStartingHp.get);
      Assert.Equal(3u, world(w => StandIn.set(w, "_playerStartingHp", some<UnityOptionInt, int>(3))).playerStartingHp.get);
    }

    [Fact]
    public void validationKeepsOneCarTypeAndIconsFallBack() {
      var binding = world();
      // After validation exactly one car sprite type remains.
      binding.OnValidate();
      Assert.Single(binding.carSpriteTypes);
      var play = new Sprite();
      binding.playIcon = play;
      // worldSelectPlayIcon returns playIcon until the optional world select icon is set, then
      // returns that icon.
      Assert.Same(play, binding.worldSelectPlayIcon);
      var worldSelect = new Sprite();
      binding.optionalPlayIconWorldSelect = worldSelect;
      Assert.Same(worldSelect, binding.worldSelectPlayIcon);
    }

    [Fact]
    public void notificationTextsFallBackToTheDefaults() {
      // Without custom lists the texts are the built-in defaults; with one-item lists those items
      // are used as title and body.
      var texts = world().notificationTexts;
      Assert.Equal(("New world unlocked!", "Click on me and see it now."), (texts.title, texts.body));
      var custom = world(w => StandIn.set(w, "localNotificationTexts", lists(new[] { "Go" }, new[] { "Now" }))).notificationTexts;
      Assert.Equal(("Go", "Now"), (custom.title, custom.body));
    }

    static Assets.Code.Daily.NotificationTextsLists lists(string[] titles, string[] bodies) {
      var lists = new Assets.Code.Daily.NotificationTextsLists();
      StandIn.set(lists, "titles", titles);
      StandIn.set(lists, "bodies", bodies);
      return lists;
    }
  }
}
