using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Screens.Coins {
  /// <summary>
  /// Coins that have landed, kept for the next transfer.
  /// </summary>
  public class CoinPool : MonoBehaviour {
    public readonly Stack<GameObject> pool = new Stack<GameObject>();
  }
}
