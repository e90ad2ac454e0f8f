using UnityEngine;

namespace Assets.Code.Sounds {
  /// <summary>
  /// Holds one playing loop at its source's place; stop ends the loop and drops this object.
  /// </summary>
  public class ContinuousSoundHelper : MonoBehaviour {
    AudioSource audioSource;
    float volume;
    float _volumeMultiplier = 1;

    public float volumeMultiplier {
      get { return _volumeMultiplier; }
      set {
        _volumeMultiplier = value;
        audioSource.volume = volume * value;
      }
    }

    public void init(GameObject source, ContinuousSoundInfo info, float volume) {
      transform.position = source.transform.position;
      this.volume = volume;
      audioSource = info.play(gameObject, volume);
    }

    public void stop() {
      audioSource.Stop();
      Destroy(gameObject);
    }
  }
}
