/*
 * Connects a SpriteRenderer to TweenColorBase. SetColor writes the sprite's color and returns
 * originalColor, and SetOriginalColor reads the sprite's current color.
 */
using UnityEngine;

namespace Assets.MiniScripts.Util {
    [RequireComponent(typeof(SpriteRenderer))]
    class TweenColor : TweenColorBase<SpriteRenderer> {
        public override Color SetColor(Color color = new Color()) {
            component.color = color;
            return originalColor;
        }

        public override Color SetOriginalColor() {
            return component.color;
        }
    }
}
