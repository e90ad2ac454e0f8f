/*
 * Drives the health scripts frame by frame and checks when their events fire: a Health and an
 * OnHealthEvent that read HealthManager.cur, and a monster health bar that hides sprites as its hp
 * falls.
 */
using Assets.Textures.Props.Zombie_Race.miniScripts.Health_manager;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class HealthTests : SceneTest {
    [Fact]
    public void healthFiresLossOncePerStepClampsAndDiesOnce() {
      // Cleared first so that the manager used below is the one the loads set up.
      HealthManager.cur = null;
      int losses = 0, deaths = 0, atTwo = 0;
      load<Health>(h => {
        h.hp = 3;
        h.eventOnHpLoss = MiniScriptsTests.listener(() => losses++);
        h.eventToDie = MiniScriptsTests.listener(() => deaths++);
      });
      load<OnHealthEvent>(e => {
        e.hp = 2;
        e.evt = MiniScriptsTests.listener(() => atTwo++);
      });

      HealthManager.cur.health = 5;
      HealthManager.cur.hit = true;
      StandIn.frame();
      // The test expects one hit at health 5 to give one loss and leave health at 3, the Health's
      // hp.
      Assert.Equal((1, 3), (losses, HealthManager.cur.health));

      HealthManager.cur.health = 2;
      frames(2);
      HealthManager.cur.health = 1;
      StandIn.frame();
      HealthManager.cur.health = 2;
      StandIn.frame();
      // The event at 2 fires on each arrival at 2, not on every frame spent there, so two arrivals
      // give exactly two calls.
      Assert.Equal(2, atTwo);

      HealthManager.cur.health = 0;
      frames(2);
      HealthManager.cur.health = -1;
      StandIn.frame();
      // Going on from 0 to -1 gives no second death and no extra loss.
      Assert.Equal((1, 1), (losses, deaths));
    }

    [Fact]
    public void monsterHealthBarShowsSpritesAboveTheirThresholds() {
      var sprites = new[] { new GameObject("a").AddComponent<SpriteRenderer>(), new GameObject("b").AddComponent<SpriteRenderer>() };
      var bar = load<MonsterHealthBarController>(c => {
        c.sprites = sprites;
        c.onHpDisable = new[] { 1, 0 };
        StandIn.set(c.GetComponent<MonsterHealth>(), "startingHp", 2);
      });
      StandIn.frame();
      Assert.Equal((true, true), (sprites[0].enabled, sprites[1].enabled));
      bar.GetComponent<MonsterHealth>().hp.value = 1;
      StandIn.frame();
      // onHpDisable pairs with sprites by index: at hp 1 the first sprite, threshold 1, goes off,
      // while the second, threshold 0, stays on.
      Assert.Equal((false, true), (sprites[0].enabled, sprites[1].enabled));
    }
  }
}
