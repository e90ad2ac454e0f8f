/*
 * Plays its clip with the loop flag set on a given game object at the chosen volume, and returns
 * the playing source.
 */
using UnityEngine;

namespace Assets.Code.Sounds {
  /// <summary>
  /// A looping sound.
  /// </summary>
  public class ContinuousSoundInfo : SoundInfoBase {
    [SerializeField] AudioClip clip;

    public AudioSource play(GameObject go, float volume) => internalPlay(clip, go, volume: volume, loop: true);
  }
}
