/*
 * Checks that SoundInfo builds AudioSources with its clip, volume and delay, and skips playing
 * when sounds are off. Checks that ContinuousSoundPlayer keeps a single looping source that it
 * starts, revolumes and destroys.
 */
using System.Linq;
using Assets.Code.Sounds;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class SoundsTests : SceneTest {
    [Fact]
    public void soundInfoPlaysOrOnlyBuildsTheSourceWhenSoundsAreOff() {
      var clip = new AudioClip();
      var sound = new SoundInfo();
      StandIn.set(sound, "clip", clip);
      var source = sound.play(0.5f);
      Assert.True(source.isPlaying);
      Assert.Equal((clip, 0.5f, false), (source.clip, source.volume, source.loop));

      // Sounds are a global setting, so the finally block restores it for later tests. While it is
      // off, the source is still built with the clip but not played.
      Settings.soundsEnabled.value = false;
      try {
        var silent = sound.play(1f);
        Assert.False(silent.isPlaying);
        Assert.Same(clip, silent.clip);
      }
      finally { Settings.soundsEnabled.value = true; }

      // A delay of 2 schedules the start at the current DSP time plus 2.
      StandIn.set(sound, "delay", 2f);
      Assert.Equal(AudioSettings.dspTime + 2, sound.play(1f).scheduledAt);
    }

    [Fact]
    public void continuousSoundPlayerPlaysOneLoopAtATime() {
      var info = new ContinuousSoundInfo();
      var player = load<ContinuousSoundPlayer>(p => StandIn.set(p, "soundInfo", info));
      AudioSource loop() => Object.FindObjectsOfType<AudioSource>().Single(s => s.loop && s.isPlaying);

      player.play();
      // While a loop is already playing, playWithVolume starts no second loop, so the volume stays
      // 1 until setVolume changes it.
      player.playWithVolume(0.3f);
      Assert.Equal(1f, loop().volume);
      player.setVolume(0.5f);
      Assert.Equal(0.5f, loop().volume);

      var first = loop();
      player.stop();
      Assert.False(first.isPlaying);
      StandIn.frame();
      // The stopped source is destroyed by the next frame, so it then compares as false.
      Assert.False(first);

      var onEnable = load<ContinuousSoundPlayer>(p => p.init(info, playOnEnable: true));
      Assert.Equal(1f, loop().volume);
      onEnable.stop();
    }
  }
}
