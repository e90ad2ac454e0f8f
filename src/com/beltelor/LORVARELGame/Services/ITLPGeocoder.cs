/*
 * Exposes the Android country code as a Future of an optional string.
 */
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Services {
  public interface ITLPGeocoder {
    Future<Option<string>> androidCountryCode { get; }
  }
}
