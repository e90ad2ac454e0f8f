using Assets.Code;
using Assets.Code.Screens;
using Code.events;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.MiniScripts {
    public class UnityEventWithCooldownAndHp : CodeEvent {
        [SerializeField] private float cooldownSeconds = 1.5f;
        [SerializeField] private TimeScale timeScale = TimeScale.Gameplay;
        [SerializeField] private int[] notOnHp;
        [SerializeField] UnityEvent evt;
        
        float _savedTime;
        
        public override void onEvent() {
            // The car's current hp as an optional value. It is empty when no car or health exists.
            var wait1 = PlayScreen.rxCarInstance.optFlatMap(car => car.healthOpt.map(a => a.asVal).extract());
                        
            // The cooldown restarts even when no listed hp lets evt run.
            if (timeScale.now() >= _savedTime + cooldownSeconds) {
                _savedTime = timeScale.now();
                // evt runs once for each entry of notOnHp that differs from the current hp. With
                // entries {1, 2} and hp 3 it runs twice, and with an empty array it never runs.
                foreach (var i in notOnHp) {
                    if(wait1.value.get != i) {
                        evt.Invoke();
                    }
                }
            }
        }
    }
}
