/*
 * Plays the inherited sound effect at a body-layer collider's position when it enters the trigger,
 * optionally only the first time.
 */
using com.beltelor.LORVARELLib.Components.Interfaces;
using UnityEngine;

namespace Assets.Code.Sounds {
  class SoundEffectOnTrigger : SoundEffectPlayer, IMB_OnTriggerEnter2D {
    public bool onlyOnce;
    bool triggered;
    public void OnTriggerEnter2D(Collider2D collision) {
      // triggered is set only by body-layer hits, so other layers never use up a single play.
      if (onlyOnce && triggered) return;
      if (collision.gameObject.layer == SRLayers.Body) {
        triggered = true;
        playAtPosition(collision.transform.position);
      }
    }
  }
}
