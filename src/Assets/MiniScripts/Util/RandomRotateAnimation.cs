/*
 * Spins the object at a constant rate around each axis, in degrees per second, in the chosen
 * space. The rates are picked once at Start within the given ranges.
 */
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.MiniScripts.Util {
    class RandomRotateAnimation : MonoBehaviour, IMB_Update, IMB_Start {
        [SerializeField] private Space space = Space.Self;
        [SerializeField] private Vector3 startRotation;
        [SerializeField] private Vector3 endRotation;
        private Vector3 rotation;
        
        public void Start() {
            // Each axis is drawn on its own with the float Random.Range, which includes both ends.
            // For example, an x range of 10 to 30 can give 17.4.
            rotation = new Vector3(Random.Range(startRotation.x, endRotation.x), Random.Range(startRotation.y, endRotation.y),
                    Random.Range(startRotation.z, endRotation.z));
        }

        public void Update() {
            transform.Rotate(rotation * Time.deltaTime, space);
        }
    }
}
