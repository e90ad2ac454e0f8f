using UnityEngine;

namespace Assets.Code {
  /// <summary>
  /// The player's car.
  /// </summary>
  public class BaseCar : MonoBehaviour {
  }
}
