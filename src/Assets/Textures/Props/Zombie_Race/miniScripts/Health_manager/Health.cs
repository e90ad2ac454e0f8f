/*
 * Turns the shared HealthManager state into events and caps its health at this component's
 * starting hp. Each hit flag fires eventOnHpLoss once and is then cleared. The first time health
 * reaches zero or below, eventToDie fires exactly once.
 */
using UnityEngine;
using UnityEngine.Events;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.Textures.Props.Zombie_Race.miniScripts.Health_manager {
    class Health : MonoBehaviour, IMB_Awake, IMB_FixedUpdate {
        public int hp = 0;
        public UnityEvent eventOnHpLoss = null;
        public UnityEvent eventToDie = null;

        int maxHp = 0;
        bool triggered = false;

        public void Awake() {
            // Creates the shared manager on first use. Any later Health instance resets the shared
            // health to its own hp.
            if (HealthManager.cur == null) HealthManager.Init(hp);
            else HealthManager.cur.health = hp;
            this.maxHp = this.hp;
        }

        public void FixedUpdate() {
            if (HealthManager.cur.hit) {
                    eventOnHpLoss.Invoke();
                    HealthManager.cur.hit = false;
            }

            if (HealthManager.cur.health >= maxHp) {
                    HealthManager.cur.health = maxHp;
            }

            if (triggered) return;
            if (HealthManager.cur.health <= 0) {
                    eventToDie.Invoke();
                    triggered = true;
            }
        }
    }
}
