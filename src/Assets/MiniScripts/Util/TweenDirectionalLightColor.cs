/*
 * Connects a Light to TweenColorBase. SetColor writes the light's color and returns originalColor,
 * and SetOriginalColor reads the light's current color.
 */
using UnityEngine;

namespace Assets.MiniScripts.Util {
    [RequireComponent(typeof(Light))]
    class TweenDirectionalLightColor : TweenColorBase<Light> {
        public override Color SetColor(Color color = new Color()) {
            component.color = color;
            return originalColor;
        }

        public override Color SetOriginalColor() {
            return component.color;
        }
    }
}
