using UnityEngine;

namespace Assets.Code.Screens.PlayUI {
  /// <summary>
  /// The controls and gauges shown while a level is played.
  /// </summary>
  public class PlayUI : MonoBehaviour {
  }
}
