using com.beltelor.LORVARELLib.Reactive;

namespace Assets.Code.Models {
  /// <summary>
  /// A car skin of the world; a won car is unlocked for good.
  /// </summary>
  public class CarsSkinModel {
    readonly IRxRef<bool> _isUnlocked = RxRef.a(false);
    public IRxVal<bool> isUnlocked => _isUnlocked;

    public void unlockPermanently() => _isUnlocked.value = true;
  }
}
