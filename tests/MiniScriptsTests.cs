using System.Collections.Generic;
using Assets.MiniScripts;
using Assets.MiniScripts.Util;
using Assets.Textures.Props.Prehistoric.miniScripts;
using Code.events;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests {
  public class MiniScriptsTests : SceneTest {
    [Fact]
    public void enableAnimatedSwitchesTheCoinAnimationOnStart() {
      var script = load<EnableAnimated>(s => s.turnOn = false);
      var coin = child(script, "coin").AddComponent<Animated>();
      // The first frame runs the script's start, which turns the child coin's Animated off.
      StandIn.frame();
      Assert.False(coin.enabled);
    }

    [Fact]
    public void unityEventWithCooldownDropsCallsInsideTheWindow() {
      var fired = 0;
      var script = load<UnityEventWithCooldown>(s => StandIn.set(s, "evt", listener(() => fired++)));
      StandIn.frame(2f);
      script.onEvent();
      script.onEvent();
      // The second call at the same moment falls inside the cooldown and is dropped.
      Assert.Equal(1, fired);
      StandIn.frame(1.5f);
      script.onEvent();
      // 1.5 s later the window has passed and the call fires.
      Assert.Equal(2, fired);
    }

    [Fact]
    public void unityEventOnDestroyRunsCodeEventsAndUnityEvent() {
      var fired = new List<string>();
      var codeEvent = load<UnityEventWithCooldown>(s => StandIn.set(s, "evt", listener(() => fired.Add("code"))));
      // Moves the clock on so the cooldown event is free to fire when the destroy triggers it.
      StandIn.frame(2f);
      var script = load<UnityEventOnDestroy>(s => {
        StandIn.set(s, "codeEvents", new CodeEvent[] { codeEvent });
        StandIn.set(s, "unityEvent", listener(() => fired.Add("unity")));
      });
      Object.Destroy(script.gameObject);
      // Destroy takes effect on the next frame, which runs the code events before the UnityEvent.
      StandIn.frame();
      Assert.Equal(new[] { "code", "unity" }, fired);
    }

    [Fact]
    public void changeMaterialShaderSetsTheRenderersShader() {
      var shader = new Shader();
      var script = load<ChangeMaterialShader>(s => StandIn.set(s, "shader", shader));
      StandIn.frame();
      script.ChangeShader();
      Assert.Same(shader, script.GetComponent<Renderer>().material.shader);
    }

    [Fact]
    public void changePositionCopiesTheTargetsPosition() {
      var script = load<ChangePosition>();
      var target = new GameObject("target").transform;
      target.position = new Vector3(1, 2, 3);
      script.MoveToPosition(target);
      Assert.Equal(target.position, script.transform.FindChild("objectToMove").position);
    }

    [Fact]
    public void ferTerrainTakesTheSpriteColourByItsUpdateModeAndRestores() {
      var sprite = new GameObject("sprite").AddComponent<SpriteRenderer>();
      sprite.color = new Color(1, 0, 0);
      var script = load<FerTerrainColorFromSprite>(s => {
        StandIn.set(s, "colorFromSprite", sprite);
        StandIn.set(s, "update", FerTerrainColorFromSprite.UpdateType.FixedUpdate);
      });
      var terrain = script.GetComponent<Ferr2DT_PathTerrain>();
      // The colour is taken as soon as the script loads, before any frame.
      Assert.Equal(sprite.color, terrain.vertexColor);
      sprite.color = new Color(0, 1, 0);
      StandIn.frame();
      // In FixedUpdate mode each frame copies the sprite's new colour.
      Assert.Equal(sprite.color, terrain.vertexColor);
      StandIn.set(script, "update", FerTerrainColorFromSprite.UpdateType.None);
      sprite.color = new Color(0, 0, 1);
      StandIn.frame();
      // With mode None the colour stays where it was.
      Assert.Equal(new Color(0, 1, 0), terrain.vertexColor);
      script.RestoreColor();
      // RestoreColor puts the terrain back to white.
      Assert.Equal(new Color(1, 1, 1), terrain.vertexColor);
    }

    [Fact]
    public void randomRotateAnimationSpinsAtARateBetweenItsBounds() {
      var script = load<RandomRotateAnimation>(s => {
        StandIn.set(s, "startRotation", new Vector3(0, 0, 90));
        StandIn.set(s, "endRotation", new Vector3(0, 0, 90));
      });
      StandIn.frame(0.5f);
      // Equal start and end pin the rate at 90 degrees a second, so half a second turns 45
      // degrees.
      Assert.Equal(45f, script.transform.localRotation.eulerAngles.z, 3);
    }

    [Fact]
    public void randomWindySpritePicksAndRegenerates() {
      var sprite = new Sprite();
      var script = load<RandomWindySprite>(s => StandIn.set(s, "sprites", new[] { sprite }));
      // With one sprite the random pick has no choice.
      Assert.Same(sprite, script.GetComponent<WindySprite>().generatedSprite);
    }

    [Fact]
    public void swapPlacesFerrPathReversesThePath() {
      var script = load<SwapPlacesFerrPath>();
      var path = script.GetComponent<Ferr2D_Path>();
      path.pathVerts.AddRange(new[] { new Vector2(1, 0), new Vector2(2, 0), new Vector2(3, 0) });
      script.SwapCordinates();
      Assert.Equal(new[] { new Vector2(3, 0), new Vector2(2, 0), new Vector2(1, 0) }, path.pathVerts);
    }

    [Fact]
    public void tweenColorMovesToItsColourAndBack() {
      var red = new Color(1, 0, 0);
      var script = load<TweenColor>(s => StandIn.set(s, "color", red));
      var sprite = script.GetComponent<SpriteRenderer>();
      script.StartTween(0.1f);
      frames(3, 0.02f);
      // After 3 frames of 0.02 s, 0.06 of the 0.1 s, green has gone from 1 to 0.4 on the way to
      // red.
      Assert.Equal(0.4f, sprite.color.g, 3);
      frames(5);
      // Five more frames pass 0.1 s and end exactly on red.
      Assert.Equal(red, sprite.color);
      script.StartReverseTween(0.1f);
      frames(8);
      Assert.Equal(new Color(1, 1, 1), sprite.color);
      // The test expects SetColor(red) to return white, the colour the sprite holds before the
      // call.
      Assert.Equal(new Color(1, 1, 1), script.SetColor(red));
    }

    [Fact]
    public void tweenDirectionalLightColorTweensTheLight() {
      var script = load<TweenDirectionalLightColor>(s => StandIn.set(s, "color", new Color(0, 0, 1)));
      script.StartTween(0.1f);
      frames(8);
      Assert.Equal(new Color(0, 0, 1), script.GetComponent<Light>().color);
    }

    [Fact]
    public void tweenLightIntensityEndsAtEachEnd() {
      var script = load<TweenLightIntensity>(s => StandIn.set(s, "intensity", 3f));
      var light = script.GetComponent<Light>();
      script.StartTween(0.1f);
      frames(8);
      Assert.Equal(3f, light.intensity);
      script.StartReverseTween(0.1f);
      StandIn.frame();
      // One frame into the reverse, the intensity has started down from 3 but not yet fallen below
      // 1.1.
      Assert.InRange(light.intensity, 1.1f, 3f);
      frames(8);
      // The reverse ends at 1, the intensity it started from.
      Assert.Equal(1f, light.intensity);
    }

    [Fact]
    public void editFogColorSetsAndTweensTheFog() {
      var blue = new Color(0, 0, 1);
      var script = load<EditFogColor>(s => {
        StandIn.set(s, "color", blue);
        StandIn.set(s, "fogMode", FogMode.Exponential);
        StandIn.set(s, "fogDensity", 0.5f);
        StandIn.set(s, "startFog", 10f);
        StandIn.set(s, "endFog", 100f);
      });
      RenderSettings.fogColor = new Color(1, 1, 1);
      StandIn.trigger(script.gameObject.AddComponent<Collider2D>(), new GameObject("car").AddComponent<Collider2D>());
      // Entering the trigger sets only the colour; the fog mode is left alone.
      Assert.Equal(blue, RenderSettings.fogColor);
      Assert.NotEqual(FogMode.Exponential, RenderSettings.fogMode);

      // SetGlobalFog applies the mode, density and start and end distances together.
      script.SetGlobalFog();
      Assert.Equal((FogMode.Exponential, 0.5f, 10f, 100f),
        (RenderSettings.fogMode, RenderSettings.fogDensity, RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));

      RenderSettings.fogColor = new Color(1, 1, 1);
      RenderSettings.fogStartDistance = 0;
      script.ColorTween(0.1f);
      script.FogModeTween(0.1f);
      StandIn.frame(0.05f);
      // Halfway through 0.1 s red has gone from 1 to 0.5 toward blue, and the start distance from
      // 0 to 5 toward 10.
      Assert.Equal(0.5f, RenderSettings.fogColor.r, 3);
      Assert.Equal(5f, RenderSettings.fogStartDistance, 3);
      frames(3, 0.05f);
      Assert.Equal(blue, RenderSettings.fogColor);
      // Three more frames of 0.05 s end both tweens exactly on their targets.
      Assert.Equal(10f, RenderSettings.fogStartDistance);
    }

    [Fact]
    public void toggleAnimationFlipsOnStartByChance() {
      var flipped = load<ToggleAnimation>(s => {
        StandIn.set(s, "randomFlipType", ToggleAnimation.FlipType.FlipX);
        StandIn.set(s, "percentage", 1f);
      });
      var kept = load<ToggleAnimation>(s => StandIn.set(s, "percentage", 1f));
      StandIn.frame();
      // A percentage of 1 makes the flip certain and FlipX turns it 180 degrees about y, while the
      // script left at its default flip type stays at 0.
      Assert.Equal(180f, flipped.transform.localRotation.eulerAngles.y);
      Assert.Equal(0f, kept.transform.localRotation.eulerAngles.y);
    }

    /// <summary>
    /// Builds a UnityEvent whose only listener is call, for scripts that invoke a UnityEvent field.
    /// </summary>
    internal static UnityEvent listener(System.Action call) {
      var evt = new UnityEvent();
      evt.AddListener(call);
      return evt;
    }
  }
}
