using UnityEngine;
using com.beltelor.LORVARELLib.Components.Interfaces;

namespace Assets.Textures.Props.Zombie_Race.miniScripts.Health_manager {
    [RequireComponent(typeof(MonsterHealth))]
    class MonsterHealthBarController : MonoBehaviour, IMB_FixedUpdate, IMB_Awake {
        /// <summary>
        /// sprites and onHpDisable are paired by index, so onHpDisable must be at least as long as
        /// sprites.
        /// </summary>
        public SpriteRenderer[] sprites;
        public int[] onHpDisable;
        MonsterHealth mh;

        public void Awake() {
            this.mh = GetComponent<MonsterHealth>();
        }

        //Misalkan health bar memiliki 6 hp
        //Maka array sprites[] = 6;
        //Dan array onHpDisable[0] = 5, onHpDisable[1] = 4, etc.
        //Jadi nantinya, onHpDisable[0] akan me non aktifkan sprites[0], dan seterusnya
        //Dikarenakan jumlah hp : mh.hp.value, sama seperti array [x], maka sprite tsb akan di aktifkan.
    
        public void FixedUpdate() {
            // index walks onHpDisable in step with sprites.
            int index = 0;
            foreach (SpriteRenderer sprite in sprites) {
                this.ControlHealthSprite(this.onHpDisable[index], sprite);
                index++;
            }
        }

        /// <summary>
        /// A sprite is shown only while hp is above its threshold. With threshold 3, hp 4 shows it
        /// and hp 3 hides it.
        /// </summary>
        void ControlHealthSprite(int hp, SpriteRenderer sr) {
            if (mh.hp.value <= hp) sr.enabled = false;
            else sr.enabled = true;
        }
    }
}
