/*
 * Fades a light's intensity over a given number of gameplay-time seconds. StartTween fades from
 * the intensity captured in Awake to the intensity field, and StartReverseTween fades back. Each
 * call starts its own coroutine, so overlapping calls all write to the same light.
 */
using System.Collections;
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Data;

namespace Assets.MiniScripts.Util {
    [RequireComponent(typeof(Light))]
    class TweenLightIntensity : MonoBehaviour, IMB_Awake {
        [SerializeField] private float intensity;
        Light light;
        float startingIntensity;

        public void Awake() {
            light = gameObject.GetComponent<Light>();
            startingIntensity = light.intensity;
        }

        public void StartTween(float seconds) {
            StartCoroutine(Tween(seconds));
        }
        
        public void StartReverseTween(float seconds) {
            StartCoroutine(Tween(seconds, true));
        }
        
        IEnumerator Tween(float seconds, bool reverse = false) {
            foreach(Percentage p in new CoroutineInterval(seconds.seconds(), TimeScale.Gameplay)) {
                // Forward: at p.value 0 the result is startingIntensity and at 1 it is intensity.
                // For example, with start 1, target 3 and p 0.25, Lerp(3,1,0.75) gives 1.5.
                // Reverse swaps the two ends.
                light.intensity = reverse
                        ? Mathf.Lerp(startingIntensity, intensity, 1f - p.value)
                        : Mathf.Lerp(intensity, startingIntensity, 1f - p.value)
                    ;
                yield return null;
            }

            // Snaps to the end value after the loop, so the light finishes exactly at its target
            // whatever the last percentage was.
            light.intensity = reverse ? startingIntensity : intensity;
        }
    }
}
