using UnityEngine;

namespace Assets.Code.Currency {
  /// <summary>
  /// The coin counter on screen; flying coins go to its icon.
  /// </summary>
  public class GameCoinsView : MonoBehaviour {
    [SerializeField] Transform icon;

    public Vector3 iconPosition => icon.position;
  }
}
