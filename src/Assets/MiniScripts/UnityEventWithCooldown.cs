/*
 * Runs the serialized UnityEvent when onEvent is called, but only if cooldownSeconds have passed
 * on the chosen TimeScale since the last run.
 */
using Code.events;
using com.beltelor.LORVARELLib.Concurrent;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.MiniScripts {
    public class UnityEventWithCooldown : CodeEvent {
        [SerializeField] private float cooldownSeconds = 1.5f;
        [SerializeField] private TimeScale timeScale = TimeScale.Gameplay;
        [SerializeField] UnityEvent evt;
        
        /// <summary>
        /// Starts at 0, so the first call runs only once now() is at least cooldownSeconds.
        /// </summary>
        float _savedTime;
        
        public override void onEvent() {
            if (timeScale.now() >= _savedTime + cooldownSeconds) {
                _savedTime = timeScale.now();
                evt.Invoke();
            }
        }
    }
}
