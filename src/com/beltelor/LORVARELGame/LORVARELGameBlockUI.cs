/*
 * Unity component that exposes its inspector-assigned spinner Image through a read-only property.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.beltelor.LORVARELGame {
  public class LORVARELGameBlockUI : MonoBehaviour {
    [SerializeField] Image _spinner;
    public Image spinner => _spinner;
  }
}
