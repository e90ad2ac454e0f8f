using com.beltelor.LORVARELLib.Reactive;

public static class Settings {
  /// <summary>
  /// With sounds off, sources are still built but not played.
  /// </summary>
  public static readonly IRxRef<bool> soundsEnabled = RxRef.a(true);
}
