/*
 * Holds a monster's hit points as a reactive value, created in Awake from the inspector starting
 * value.
 */
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;
using com.beltelor.LORVARELLib.Reactive;

namespace Assets.Textures.Props.Zombie_Race.miniScripts.Health_manager {
    class MonsterHealth : MonoBehaviour, IMB_Awake {
        [SerializeField] int startingHp;
        /// <summary>
        /// Null until Awake has run.
        /// </summary>
        public IRxRef<int> hp { get; private set; }

        public void Awake() {
            hp = RxRef.a(startingHp);
        }
    }
}
