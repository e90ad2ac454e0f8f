/*
 * When this object is destroyed, runs its CodeEvent array and then its UnityEvent, skipping either
 * one if it is null.
 */
using Code.events;
using UnityEngine;
using UnityEngine.Events;
using AdvancedInspector;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.MiniScripts.Util {
    class UnityEventOnDestroy : MonoBehaviour, IMB_OnDestroy {
        [SerializeField] [CreateDerived] CodeEvent[] codeEvents;
        [SerializeField] UnityEvent unityEvent;

        public void OnDestroy() {
            codeEvents?.invoke();
            unityEvent?.Invoke();
        }
    }
}
