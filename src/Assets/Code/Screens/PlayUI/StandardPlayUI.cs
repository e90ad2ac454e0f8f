using UnityEngine;

namespace Assets.Code.Screens.PlayUI {
  /// <summary>
  /// The play UI with gas and an optional health bar.
  /// </summary>
  public class StandardPlayUI : PlayUI {
    public HealthBarBindingOption healthBar;

    /// <summary>
    /// Gas while the gas key is held.
    /// </summary>
    public virtual PlayScreen.CarInput fixedUpdateControls() => new PlayScreen.CarInput(Input.GetKey(KeyCode.RightArrow));
  }
}
