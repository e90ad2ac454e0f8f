/*
 * Changes the scene's global fog through RenderSettings. Entering any 2D trigger sets the fog
 * color. Public methods either set mode, density and distances at once, or tween the color, or the
 * density and distances, over gameplay-time seconds. Each tween starts from the fog values at the
 * moment it is called. The fog mode itself is set only by SetGlobalFog.
 */
using com.beltelor.LORVARELLib.Components.Interfaces;
using UnityEngine;
using System.Collections;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Data;

namespace Assets.Textures.Props.Prehistoric.miniScripts {
    public class EditFogColor : MonoBehaviour, IMB_OnTriggerEnter2D {
        
        [SerializeField] private Color color;
        [SerializeField] private FogMode fogMode;
        [SerializeField] private float fogDensity;
        [SerializeField] private float startFog;
        [SerializeField] private float endFog;
        
        /// <summary>
        /// The entering collider is not checked, so any 2D collider entering the trigger applies
        /// the color.
        /// </summary>
        public void OnTriggerEnter2D(Collider2D other) {
            RenderSettings.fogColor = color;
        }

        public void SetGlobalFog() {
            RenderSettings.fogMode = fogMode;
            RenderSettings.fogDensity = fogDensity;
            RenderSettings.fogStartDistance = startFog;
            RenderSettings.fogEndDistance = endFog;
        }

        public void SetFogColor() {
            RenderSettings.fogColor = color;
        }

        public void ColorTween(float seconds) {
            StartCoroutine(TweenColor(seconds));
        }
        
        public void FogModeTween(float seconds) {
            StartCoroutine(TweenFogMode(seconds));
        }

        IEnumerator TweenColor(float seconds) {
            // Captured once, so the lerp runs from the fog color at call time toward color.
            var originalColor = RenderSettings.fogColor;
            foreach (Percentage p in new CoroutineInterval(seconds.seconds(), TimeScale.Gameplay)) {
                // The 1 - p.value flips the lerp: p 0 gives originalColor and p 1 gives color.
                RenderSettings.fogColor = Color.Lerp(color, originalColor, 1f - p.value);
                yield return null;
            }
        }
        
        /// <summary>
        /// This tweens start distance, end distance and density. RenderSettings.fogMode is not
        /// changed here.
        /// </summary>
        IEnumerator TweenFogMode(float seconds) {
            var startingStartFog = RenderSettings.fogStartDistance;
            var startingEndFog = RenderSettings.fogEndDistance;
            var startingDensity = RenderSettings.fogDensity;
            foreach (Percentage p in new CoroutineInterval(seconds.seconds(), TimeScale.Gameplay)) {
                RenderSettings.fogStartDistance = Mathf.Lerp(startFog, startingStartFog, 1f - p.value);
                RenderSettings.fogEndDistance = Mathf.Lerp(endFog, startingEndFog, 1f - p.value);
                RenderSettings.fogDensity = Mathf.Lerp(fogDensity, startingDensity, 1f - p.value);
                yield return null;
            }
            
            // Snaps all three values to their targets after the loop, so the fog ends exactly at
            // the configured settings.
            RenderSettings.fogStartDistance = startFog;
            RenderSettings.fogEndDistance = endFog;
            RenderSettings.fogDensity = fogDensity;
        }
        
        
        
    }
}
