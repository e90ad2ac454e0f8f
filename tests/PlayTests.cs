/*
 * Runs a level end to end through PlayScreen and checks what the player sees and hears. Each test
 * calls play(), which loads a TrainsPlayUI and a WorldBinding, builds the screen with a callback
 * that records every LevelCompletedData, and activates it. Tests then step fixed frames, hold keys
 * or fire trigger contacts, and assert on the results list, the car, the health bar, sounds, a
 * billboard and a cooldown event. The ui, car and bar members are valid only after play(). Dispose
 * leaves the screen so its static instances do not carry into the next test.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code;
using Assets.Code.Models;
using Assets.Code.Screens;
using Assets.Code.Screens.PlayUI;
using Assets.Code.Sounds;
using Assets.Code.UI;
using Assets.MiniScripts;
using Assets.MiniScripts.Util;
using com.beltelor.LORVARELGame.unity_serialization;
using game_general.Utils.Behaviours;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class PlayTests : SceneTest {
    /// <summary>
    /// Each finished run is appended here by the callback given to PlayScreen, so results.Single()
    /// asserts that exactly one finish was reported.
    /// </summary>
    readonly List<LevelCompletedData> results = new List<LevelCompletedData>();
    readonly LevelId levelOne = new LevelId(new LevelNumber(1));
    TrainsPlayUI ui;
    BaseCar car;
    PlayScreen screen;

    /// <summary>
    /// Leaving the screen before base disposal clears the static car and screen instances. The null
    /// check covers tests that never call play().
    /// </summary>
    public override void Dispose() {
      screen?.onLeaveTo(screen);
      base.Dispose();
    }

    /// <summary>
    /// With the default startingHp of 3 the car gets health. Passing null leaves _playerStartingHp
    /// unset, so the car has none. The UI is loaded first with its health bar flagged present, then
    /// set as the world's play UI prefab, so the screen uses this UI.
    /// </summary>
    PlayScreen play(int? startingHp = 3) {
      ui = load<TrainsPlayUI>(u => StandIn.set(u.healthBar, "_isSome", true));
      var binding = load<WorldBinding>(w => {
        w.playUIPrefab = ui;
        if (startingHp != null) StandIn.set(w, "_playerStartingHp", WorldBindingTests.some<UnityOptionInt, int>(startingHp.Value));
      });
      car = binding.carPhysics;
      screen = new PlayScreen(new WorldModel(binding), levelOne, results.Add);
      // The run starts here, and the car and the static instances are read only after this call.
      screen.onBecomeActive();
      return screen;
    }

    /// <summary>
    /// Looks the BlockBar up under the UI's "bar" child on every read, so it works only after
    /// play() has loaded ui.
    /// </summary>
    BlockBar bar => ui.transform.FindChild("bar").gameObject.GetComponent<BlockBar>();

    /// <summary>
    /// One screen fixed update is paired with one frame per step, so input and physics advance
    /// together; a count of 50 gives 50 such steps.
    /// </summary>
    static void fixedFrames(PlayScreen screen, int count) {
      for (var i = 0; i < count; i++) {
        screen.fixedUpdate();
        StandIn.frame();
      }
    }

    [Fact]
    public void aRunToTheFinishIsWonWithItsDistanceAndTopSpeed() {
      var screen = play();
      Assert.Equal(car, PlayScreen.rxCarInstance.value.get);
      // Holding right for 50 steps, then releasing and stepping once more, leaves a speed of about
      // 10 units per second. The speedometer target is that speed divided by 40, about 0.25.
      StandIn.hold(KeyCode.RightArrow, true);
      fixedFrames(screen, 50);
      StandIn.hold(KeyCode.RightArrow, false);
      fixedFrames(screen, 1);
      var speed = car.body.velocity.magnitude;
      Assert.Equal(10f, speed, 3);
      Assert.Equal(speed / 40, ui.transform.FindChild("speedometer").gameObject.GetComponent<SpeedometerBinding>().targetPercentage);
      var distance = car.transform.position.x;

      // A collider tagged Finish touching the car's collider ends the run as won. The recorded
      // distance is the car's x at that moment.
      StandIn.trigger(car.GetComponent<Collider2D>(), new GameObject("finish") { tag = SRTags.Finish }.AddComponent<Collider2D>());
      var result = results.Single();
      Assert.Equal((true, distance, 1u), (result.won, result.distance, result.finishedTimes.value));
      Assert.Equal(10f, result.maxSpeed, 3);
      // After the finish, no screen or car instance remains and the car object is deactivated.
      Assert.False(PlayScreen.instance.isSome || PlayScreen.rxCarInstance.value.isSome || car.gameObject.activeSelf);
    }

    [Fact]
    public void aRunEndsLostWhenHpReachesZeroAndTheBarFollowsHp() {
      play();
      var hp = car.healthOpt.get;
      // With a starting HP of 3, the bar shows 3 blocks out of 3, and setting hp to 1 leaves 1
      // active block.
      Assert.Equal((3u, 3u), (bar.maxActions, bar.activeActions));
      hp.value = 1;
      Assert.Equal(1u, bar.activeActions);
      // Touching an untagged collider reports nothing while hp is still 1. Only hp reaching 0
      // reports a single lost run, with finishedTimes 0.
      StandIn.trigger(car.GetComponent<Collider2D>(), new GameObject("rock").AddComponent<Collider2D>());
      Assert.Empty(results);
      hp.value = 0;
      Assert.Equal((false, 0u), (results.Single().won, results.Single().finishedTimes.value));
    }

    [Fact]
    public void withoutHealthTheBarIsDisabled() {
      // With no starting HP the car has no health option and the bar object is hidden.
      play(startingHp: null);
      Assert.False(car.healthOpt.isSome);
      Assert.False(bar.gameObject.activeSelf);
    }

    /// <summary>
    /// Single fails if the clip produced zero or several AudioSources, so this also asserts that it
    /// played exactly once.
    /// </summary>
    AudioSource played(AudioClip clip) => Object.FindObjectsOfType<AudioSource>().Single(s => s.clip == clip);

    SoundInfo sound(AudioClip clip) {
      var info = new SoundInfo();
      StandIn.set(info, "clip", clip);
      return info;
    }

    [Fact]
    public void soundEffectsPlayFullOrByDistanceFromTheCar() {
      var alone = new AudioClip();
      // With no play screen running, a player set to play on enable plays at full volume 1.
      load<SoundEffectPlayer>(p => { p.soundInfo = sound(alone); p.playOnEnable = true; });
      Assert.Equal(1f, played(alone).volume);

      play();
      var near = new AudioClip();
      var player = load<SoundEffectPlayer>(p => p.soundInfo = sound(near));
      // Once a car exists, a player 15 units along x is expected to play at volume 0.5, so the
      // volume depends on the distance to the car.
      player.transform.position = new Vector3(15, 0, 0);
      player.play();
      Assert.Equal(0.5f, played(near).volume, 3);
    }

    [Fact]
    public void soundOnTriggerPlaysOnceForTheBodyLayerOnly() {
      var clip = new AudioClip();
      var trigger = load<SoundEffectOnTrigger>(t => { t.soundInfo = sound(clip); t.onlyOnce = true; });
      var self = trigger.gameObject.AddComponent<Collider2D>();
      var wheel = new GameObject("wheel").AddComponent<Collider2D>();
      var body = new GameObject("body") { layer = SRLayers.Body }.AddComponent<Collider2D>();
      int plays() => Object.FindObjectsOfType<AudioSource>().Count(s => s.clip == clip);
      // The wheel collider is on the default layer and plays nothing. The first Body-layer contact
      // plays the clip, and the second is ignored because onlyOnce is set.
      StandIn.trigger(self, wheel);
      Assert.Equal(0, plays());
      StandIn.trigger(self, body);
      StandIn.trigger(self, body);
      Assert.Equal(1, plays());
    }

    [Fact]
    public void billboardFacesTheMainCameraOnceTheGameIsPlayed() {
      var billboard = load<Billboard>(b => {
        StandIn.set(b, "lockY", true);
        StandIn.set(b, "lockRotation", new Vector3(0, 30, 0));
      });
      // The MainCamera tag makes this the camera the billboard turns toward.
      var camera = load<Camera>(c => c.tag = "MainCamera");
      camera.transform.position = new Vector3(10, 10, 0);
      StandIn.frame();
      // Before a game is played the billboard keeps its zero rotation.
      Assert.Equal(new Vector3(0, 0, 0), billboard.transform.localRotation.eulerAngles);
      play();
      StandIn.frame();
      // After play() and one frame it faces the camera at (10, 10, 0): x ends at 315 and y is held
      // at lockRotation's 30.
      Assert.Equal(315f, billboard.transform.localRotation.eulerAngles.x, 3);
      Assert.Equal(30f, billboard.transform.localRotation.eulerAngles.y, 3);
    }

    [Fact]
    public void cooldownAndHpEventFiresOnceUnlessOnAListedHp() {
      var fired = 0;
      var script = load<UnityEventWithCooldownAndHp>(s => {
        StandIn.set(s, "notOnHp", new[] { 1, 2 });
        StandIn.set(s, "evt", MiniScriptsTests.listener(() => fired++));
      });
      // Advancing 2 seconds puts the time past the cooldown, so the first event fires.
      StandIn.frame(2f);
      script.onEvent();
      Assert.Equal(1, fired);
      play();
      StandIn.frame(2f);
      // After another 2 seconds, two events in a row fire only once, because the second falls
      // inside the cooldown.
      script.onEvent();
      script.onEvent();
      Assert.Equal(2, fired);
      // HP 2 is in notOnHp, so after a further 1.5 seconds the event still does not fire and the
      // count stays at 2.
      car.healthOpt.get.value = 2;
      StandIn.frame(1.5f);
      script.onEvent();
      Assert.Equal(2, fired);
    }
  }
}
