/*
 * Swaps the shader on this object's renderer material when ChangeShader is called. Start must have
 * run first, because it caches the renderer.
 */
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.MiniScripts.Util {
    [RequireComponent(typeof(Renderer))]
    class ChangeMaterialShader : MonoBehaviour, IMB_Start {
        [SerializeField] private Shader shader;

        private Renderer rend;
        
        public void Start() {
            rend = gameObject.GetComponent<Renderer>();
        }

        public void ChangeShader() {
            rend.material.shader = shader;
        }
    }
}
