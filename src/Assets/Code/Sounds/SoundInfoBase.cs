/*
 * Base for sound assets that create an AudioSource for a clip, routed to the asset's mixer group,
 * on a given object or a new one.
 */
using UnityEngine;

namespace Assets.Code.Sounds {
  public abstract class SoundInfoBase : ScriptableObject {
    public UnityEngine.Audio.AudioMixerGroup group;
    /// <summary>
    /// The source is always configured and returned but starts only when sounds are enabled in
    /// settings. A positive delay schedules the start on the DSP clock, so a 0.5 delay starts half
    /// a second after the current dspTime.
    /// </summary>
    protected AudioSource internalPlay(AudioClip clip, GameObject go = null, float pitch = 1,
                                       float volume = 1, bool loop = false, float delay = 0) {
      if (go == null) {
        go = new GameObject("Audio");
      }
      var source = go.AddComponent<AudioSource>();
      source.clip = clip;
      source.outputAudioMixerGroup = group;
      source.volume = volume;
      source.pitch = pitch;
      source.loop = loop;
      if (Settings.soundsEnabled.value) {
        if (delay > 0f) {
          source.PlayScheduled(AudioSettings.dspTime + delay);
        }
        else {
          source.Play();
        }
      }
      return source;
    }

  }
}
