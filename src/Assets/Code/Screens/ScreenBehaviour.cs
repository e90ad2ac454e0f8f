using UnityEngine;

namespace Assets.Code.Screens {
  /// <summary>
  /// The behaviour of a screen's object in the scene.
  /// </summary>
  public class ScreenBehaviour : MonoBehaviour {
  }
}
