/*
 * Checks two play UI pieces on their own. A HealthBarBinding is wired to a BlockBar by writing the
 * fields of its option, and is then fed reactive HP refs through init and stopped with disable.
 * RCTurboParticles switches all of its particle systems at once.
 */
using Assets.Code.Screens.PlayUI;
using com.beltelor.LORVARELLib.Reactive;
using game_general.Utils.Behaviours;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class PlayUITests : SceneTest {
    [Fact]
    public void healthBarFollowsHpGrowsItsMaxAndDropsTheOldSource() {
      var bar = load<BlockBar>();
      var option = new HealthBarBindingOption();
      StandIn.set(option, "_isSome", true);
      StandIn.set(option, "_value", new HealthBarBinding());
      var binding = option.value.get;
      StandIn.set(binding, "bar", bar);

      // Starting at 3, the bar keeps a max of 3 while HP drops to 2. Raising HP to 5 grows both
      // max and active blocks to 5.
      var hp = RxRef.a(3u);
      binding.init(hp);
      hp.value = 2;
      Assert.Equal((3u, 2u), (bar.maxActions, bar.activeActions));
      hp.value = 5;
      Assert.Equal((5u, 5u), (bar.maxActions, bar.activeActions));

      var next = RxRef.a(1u);
      // Calling init again swaps the source, so later changes to the old hp ref leave the bar at
      // the new ref's value of 1.
      binding.init(next);
      hp.value = 4;
      Assert.Equal(1u, bar.activeActions);

      binding.disable();
      Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void rcTurboParticlesStartOffAndSwitchTogether() {
      var particles = new[] { new GameObject("a").AddComponent<ParticleSystem>(), new GameObject("b").AddComponent<ParticleSystem>() };
      var turbo = load<RCTurboParticles>(t => StandIn.set(t, "particles", particles));
      // Both systems start with emission off, and one setEmission call turns both on.
      Assert.False(particles[0].emission.enabled || particles[1].emission.enabled);
      turbo.setEmission(true);
      Assert.True(particles[0].emission.enabled && particles[1].emission.enabled);
    }
  }
}
