/*
 * Gives the WindySprite on this object one random sprite from sprites on Awake and then
 * regenerates it.
 */
using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.MiniScripts.Util {
    [RequireComponent(typeof(WindySprite))]
    class RandomWindySprite : MonoBehaviour, IMB_Awake {
        [SerializeField] private Sprite[] sprites;
        
        public void Awake() {
            var cur = gameObject.GetComponent<WindySprite>();
            // The integer Random.Range excludes the upper bound, so the index stays between 0 and
            // Length-1.
            cur.sprite = sprites[Random.Range(0, sprites.Length)];
            cur.regenerate(false);
        }
    }
}
