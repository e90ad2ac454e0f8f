/*
 * Tints a path terrain's vertex color to match a sprite's color and rebuilds the terrain so the
 * change shows. The tint is applied in OnEnable. Depending on the update field it is also applied
 * every Update or every FixedUpdate. RestoreColor puts back the color captured in Awake.
 */
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.MiniScripts.Util {
    [RequireComponent(typeof(Ferr2DT_PathTerrain))]
    class FerTerrainColorFromSprite : MonoBehaviour, IMB_Awake, IMB_OnEnable, IMB_Update, IMB_FixedUpdate {
        [SerializeField] private UpdateType update;
        [SerializeField] private SpriteRenderer colorFromSprite;
        Ferr2DT_PathTerrain fer;
        Color startColor;
        
        public void Awake() {
            fer = gameObject.GetComponent<Ferr2DT_PathTerrain>();
            // Read before any tint is applied, so RestoreColor returns the terrain to its authored
            // color.
            startColor = fer.vertexColor;
        }

        public void OnEnable() {
            ChangeColor(colorFromSprite.color);
        }

        public void RestoreColor() {
            ChangeColor(startColor);
        }
        
        /// <summary>
        /// Every call rebuilds the terrain, so the Update and FixedUpdate modes rebuild once per
        /// frame or once per physics step.
        /// </summary>
        void ChangeColor(Color col) {
            fer.vertexColor = col;
            fer.Build(true);
        }

        string GetRecursiveNameOfGameObject(GameObject go) {
            return go.name + (go.transform.parent ? (" <- " + GetRecursiveNameOfGameObject(go.transform.parent.gameObject)) : "");
        }

        public void Update() {
            if (update == UpdateType.Update) ChangeColor(colorFromSprite.color);
        }

        public void FixedUpdate() {
            if (update == UpdateType.FixedUpdate) ChangeColor(colorFromSprite.color);
        }
        
        /// <summary>
        /// With None the color is set only in OnEnable, so later sprite color changes are not
        /// followed.
        /// </summary>
        public enum UpdateType {
            None,
            FixedUpdate,
            Update
        }
    }
}
