using System.Linq;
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
            var rxHp = PlayScreen.rxCarInstance.optFlatMap(car => car.healthOpt.map(a => a.asVal).extract());
                        
            // The cooldown restarts even when the current hp is listed and evt doesn't run.
            if (timeScale.now() >= _savedTime + cooldownSeconds) {
                _savedTime = timeScale.now();
                // evt runs once unless the current hp is one of notOnHp; with no hp it runs.
                if (!rxHp.value.map(hp => notOnHp.Any(i => i == hp)).getOrElse(false)) {
                    evt.Invoke();
                }
            }
        }
    }
}
