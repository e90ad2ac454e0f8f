/*
 * Holds one global health value and hit flag, shared through cur. Init replaces cur with a new
 * instance and discards the previous state.
 */
using UnityEngine;

namespace Assets.Textures.Props.Zombie_Race.miniScripts.Health_manager {
    public class HealthManager {
	    public static HealthManager cur;
	    public int health;
	    public bool hit;

	    private HealthManager(int hp) {
		    health = hp;
		    hit = false;
	    }

        public static void Init(int hp) {
            cur = new HealthManager(hp);
        }
    }
}
