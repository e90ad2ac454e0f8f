/*
 * Plays its clip at the chosen volume after the delay set in the inspector, and returns the
 * source.
 */
using UnityEngine;

namespace Assets.Code.Sounds {
  public class SoundInfo : SoundInfoBase {
    [SerializeField] AudioClip clip;
    [SerializeField] float delay;

    public AudioSource play(float volume) => internalPlay(clip, volume: volume, delay: delay);
  }
}
