/*
 * Runs at most one continuous sound per component. play creates a separate helper object bound to
 * this object, the sound info and a volume. stop tells the helper to stop and drops it, and
 * setVolume changes its volume multiplier while it exists. Playback can also start automatically
 * on enable.
 */
using com.beltelor.LORVARELLib.Components.Interfaces;
using UnityEngine;

namespace Assets.Code.Sounds {
  class ContinuousSoundPlayer : MonoBehaviour {
    [SerializeField] float defaultPlayVolume = 1f;
    [SerializeField] ContinuousSoundInfo soundInfo;
    [SerializeField] bool playOnEnable;

    ContinuousSoundHelper playingAudio;

    /// <summary>
    /// Only stores settings; call it before the component is enabled for playOnEnable to take
    /// effect.
    /// </summary>
    public void init(ContinuousSoundInfo soundInfo, bool playOnEnable = false) {
      this.soundInfo   = soundInfo;
      this.playOnEnable = playOnEnable;
    }

    public void play() {
      playWithVolume(defaultPlayVolume);
    }

    public void playWithVolume(float volume) {
      // A second play while a helper exists is ignored, even with a different volume.
      if (playingAudio) return;
      playingAudio = new GameObject("Continuous Sound").AddComponent<ContinuousSoundHelper>();
      playingAudio.init(gameObject, soundInfo, volume);
    }

    public void stop() {
      if (playingAudio) {
        playingAudio.stop();
        // Cleared so that the next play creates a fresh helper.
        playingAudio = null;
      }
    }

    public void OnEnable() {
      if (playOnEnable) {
        play();
      }
    }

    public void setVolume(float volume) {
      if (playingAudio) {
        playingAudio.volumeMultiplier = volume;
      }
    }
  }
}
