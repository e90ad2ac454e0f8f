/*
 * Declares a screen behaviour that adds nothing to ScreenBehaviour.
 */
namespace Assets.Code.Screens.Forwarded {
  public class CarSelectScreenBase : ScreenBehaviour {
  }
}
