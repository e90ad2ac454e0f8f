/*
 * Moves objectToMove to the world position of the given transform and leaves its rotation
 * unchanged.
 */
using UnityEngine;

namespace Assets.MiniScripts.Util {
    class ChangePosition : MonoBehaviour {
        [SerializeField] private Transform objectToMove;
        /// <summary>
        /// The parameter hides this component's own transform, so the position is read from the
        /// argument.
        /// </summary>
        public void MoveToPosition(Transform transform) {
            objectToMove.position = transform.position;
        }
    }
}
