/*
 * Turns the object to face the main camera every frame, then optionally pins single Euler axes of
 * its local rotation to fixed values. Camera.main is looked up in a callback passed to
 * PlayScreen.onPlayScreenInitialized, and Update returns early until that callback has run.
 */
using Assets.Code.Screens;
using UnityEngine;
using UnityEngine.Serialization;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.MiniScripts.Util {
    class Billboard : MonoBehaviour, IMB_Update, IMB_Start {
        [SerializeField] Vector3 lockRotation;
        [SerializeField] bool lockX;
        [SerializeField] bool lockY;
        [SerializeField] bool lockZ;
        
        Camera mainCamera;
        public void Start() {
            PlayScreen.onPlayScreenInitialized(_ => {
                mainCamera = Camera.main;
            });
        }

        public void Update() {
            if (!mainCamera) return;
            transform.LookAt(mainCamera.transform.position, Vector3.up);
            // Each axis with its lock flag set takes the lockRotation value. The other axes keep
            // the angle LookAt just produced.
            transform.localRotation = Quaternion.Euler(
                (lockX?lockRotation.x:transform.localRotation.eulerAngles.x),
                (lockY?lockRotation.y:transform.localRotation.eulerAngles.y),
                (lockZ?lockRotation.z:transform.localRotation.eulerAngles.z)
            );
        }
    }
}
