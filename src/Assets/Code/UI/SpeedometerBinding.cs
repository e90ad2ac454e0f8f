using UnityEngine;

namespace Assets.Code.UI {
  /// <summary>
  /// The speedometer; its needle goes to targetPercentage of the dial, or past its end above 1.
  /// </summary>
  public class SpeedometerBinding : MonoBehaviour {
    public float targetPercentage { get; set; }
  }
}
