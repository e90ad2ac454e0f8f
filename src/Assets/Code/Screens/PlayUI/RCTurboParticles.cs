/*
 * Turns emission of a group of particle systems on or off together, and starts with all of them
 * off.
 */
using com.beltelor.LORVARELLib.Components.Interfaces;
using com.beltelor.LORVARELLib.Extensions;
using UnityEngine;

namespace Assets.Code.Screens.PlayUI {
  public class RCTurboParticles : MonoBehaviour, IMB_Awake {
    [SerializeField] ParticleSystem[] particles;

    /// <summary>
    /// Filled in Awake, so setEmission must not be called before Awake.
    /// </summary>
    ParticleSystem.EmissionModule[] emissions;

    public void Awake() {
      emissions = particles.map(p => p.emission);
      setEmission(false);
    }

    public void setEmission(bool enabled) {
      for (int i = 0, len = emissions.Length; i < len; i++) {
        emissions[i].enabled = enabled;
      }
    }
  }
}
