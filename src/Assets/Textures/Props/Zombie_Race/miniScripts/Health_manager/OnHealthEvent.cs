/*
 * Fires evt once each time the shared health becomes equal to hp, checking every physics step.
 * Moving away from that value re-arms it. For example, with hp 2, health going from 3 to 2 fires,
 * and 2 to 1 and back to 2 fires again.
 */
using UnityEngine;
using UnityEngine.Events;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.Textures.Props.Zombie_Race.miniScripts.Health_manager {
    class OnHealthEvent : MonoBehaviour, IMB_FixedUpdate {
        public int hp = 0;
        public UnityEvent evt = null;

        bool triggered;

        public void FixedUpdate() {
            if (HealthManager.cur.health != hp) {
                triggered = false;
            } else {
                if (triggered) return;
                this.evt.Invoke();
                this.triggered = true;
            }
        }
    }
}
