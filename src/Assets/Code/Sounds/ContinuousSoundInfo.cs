using UnityEngine;

namespace Assets.Code.Sounds {
  /// <summary>
  /// A looping sound.
  /// </summary>
  public class ContinuousSoundInfo : SoundInfoBase {
    [SerializeField] AudioClip clip;

    public AudioSource play(GameObject go, float volume) => inrernalPlay(clip, go, volume: volume, loop: true);
  }
}
