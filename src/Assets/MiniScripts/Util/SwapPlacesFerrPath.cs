/*
 * Reverses the order of a Ferr2D path's vertices in place, run from an inspector button.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;
using AdvancedInspector;

namespace Assets.MiniScripts.Util {
    [RequireComponent(typeof(Ferr2D_Path))]
    class SwapPlacesFerrPath : MonoBehaviour {
        Ferr2D_Path _fPath;
        List<Vector2> _savedPath;

        [Inspect]
        public void SwapCordinates() {
            _fPath = gameObject.GetComponent<Ferr2D_Path>();
            // The copy is needed because writing into pathVerts while reading it would overwrite
            // vertices that have not been moved yet.
            _savedPath = new List<Vector2>();

            foreach (var a in _fPath.pathVerts){
                _savedPath.Add(a);
            }

            int index = _fPath.pathVerts.Count;

            foreach (var vector2 in _savedPath) {
                // The first saved vertex goes to the last slot, so A,B,C becomes C,B,A.
                _fPath.pathVerts[--index] = vector2;
            }
        }
    }
}
