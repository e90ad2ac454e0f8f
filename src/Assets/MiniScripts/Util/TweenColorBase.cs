/*
 * Base for colour tweens. Awake caches the component of type T and asks the subclass for its
 * starting colour. Each tween coroutine then blends between that colour and the inspector colour
 * over the given seconds, passing every step to SetColor.
 */
using System.Collections;
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Data;

namespace Assets.MiniScripts.Util {
    /// <summary>
    /// Tweens the colour of a component between the colour it had in Awake and color.
    /// </summary>
    abstract class TweenColorBase<T> : MonoBehaviour, IMB_Awake where T : Component {
        [SerializeField] private Color color;
        protected T component;
        protected Color originalColor;

        public void Awake() {
            component = gameObject.GetComponent<T>();
            // Awake must run before any tween starts, because both blends read originalColor.
            originalColor = SetOriginalColor();
        }

        public void StartTween(float seconds) {
            StartCoroutine(Tween(seconds));
        }

        public void StartReverseTween(float seconds) {
            StartCoroutine(Tween(seconds, true));
        }

        /// <summary>
        /// Starting a tween does not stop one already running, so two tweens would both set the
        /// colour each frame.
        /// </summary>
        IEnumerator Tween(float seconds, bool reverse = false) {
            foreach (Percentage p in new CoroutineInterval(seconds.seconds(), TimeScale.Gameplay)) {
                // Reverse swaps the ends: p at 0 gives color, and p at 1 gives the original
                // colour.
                SetColor(reverse ? Color.Lerp(color, originalColor, p.value) : Color.Lerp(originalColor, color, p.value));
                yield return null;
            }
        }

        public abstract Color SetColor(Color color = new Color());

        public abstract Color SetOriginalColor();
    }
}
