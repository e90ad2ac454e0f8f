// Stand-in for the maker's shared behaviour BlockBar: a bar of blocks, activeActions of maxActions lit; nothing is drawn.
using UnityEngine;

namespace game_general.Utils.Behaviours {
  public class BlockBar : MonoBehaviour {
    public uint maxActions { get; set; }
    public uint activeActions { get; set; }
  }
}
