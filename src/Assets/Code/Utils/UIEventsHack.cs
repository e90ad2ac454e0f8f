using UnityEngine;

namespace Assets.Code.Utils {
  /// <summary>
  /// While its object is active, it covers the screen and takes the UI's taps.
  /// </summary>
  public class UIEventsHack : MonoBehaviour {
  }
}
