/*
 * Makes the generic UnityOption over HealthBarBinding a concrete serializable class.
 */
using System;
using com.beltelor.LORVARELGame.unity_serialization;

namespace Assets.Code.Screens.PlayUI {
  [Serializable]
  public class HealthBarBindingOption : UnityOption<HealthBarBinding> {
  }
}
