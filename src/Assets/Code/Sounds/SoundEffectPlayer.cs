/*
 * Plays an assigned sound info, using the play screen's position-based effect volume when a play
 * screen instance exists, otherwise full volume.
 */
using com.beltelor.LORVARELLib.Components.Interfaces;
using UnityEngine;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using Assets.Code.Screens;

namespace Assets.Code.Sounds {
  class SoundEffectPlayer : MonoBehaviour, IMB_OnEnable {
    public SoundInfo soundInfo;
    public bool playOnEnable;

    public void play() {
      playAtPosition ( transform.position );
    }

    public void playWithVolume(float volume) {
      if (soundInfo) soundInfo.play(volume);
    }

    protected void playAtPosition(Vector3 pos) {
      // The body runs at most once: with an instance, its volume for pos is used and the method
      // returns. With none, it falls through to volume 1.
      foreach (var li in PlayScreen.instance) {
        playWithVolume(li.soundEffectVolume(pos));
        return;
      }
      playWithVolume (1f);
    }

    public void OnEnable() {
      if (playOnEnable) {
        play();
      }
    }
  }

  public static class SoundInfoExts {
    /// <summary>
    /// Plays at volume 1 and returns the source only when a sound is assigned; otherwise it returns
    /// none without playing.
    /// </summary>
    public static Option<AudioSource> playIfSet(this SoundInfo sound) => (sound
      ? sound.play(1f).some()
      : F.none<AudioSource>()
    );
  }
}
