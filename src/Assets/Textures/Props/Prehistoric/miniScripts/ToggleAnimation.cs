/*
 * Flips the object by 180 degrees: ToggleX turns it about its local Y axis and ToggleY about its
 * local X axis. Calling the same toggle twice restores the object. At Start, the chosen flip is
 * applied with probability percentage.
 */
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;
using AdvancedInspector;

namespace Assets.Textures.Props.Prehistoric.miniScripts {
    public class ToggleAnimation : MonoBehaviour, IMB_Start {
        [SerializeField] FlipType randomFlipType;
        [SerializeField] [Help(HelpType.Info, "Percentage of random Flip\n0 - 0%. 1 - 100%")] float percentage = 0.5f;
        
        public void ToggleX() {
            this.gameObject.transform.Rotate(0,180,0,Space.Self);
        }
        
        public void ToggleY() {
            this.gameObject.transform.Rotate(180,0,0,Space.Self);
        }

        public void Start() {
            // Random.value is in 0 to 1 inclusive, so percentage 1 always flips, and percentage 0
            // flips only when the value is exactly 0.
            if(Random.value <= percentage) {
                if(randomFlipType == FlipType.FlipX) {
                    ToggleX();
                }
                if(randomFlipType == FlipType.FlipY) {
                    ToggleY();
                }
            }
        }

        public enum FlipType {
            /// <summary>
            /// None never flips, whatever percentage is.
            /// </summary>
            None,
            FlipX,
            FlipY
        }
    }
}
