/*
 * Declares an asynchronous config fetch that takes a config version, a URL array, a timeout and
 * optional geocoding and player age, and resolves to a failure or to JSON with its URL and
 * version.
 */
using System.Collections.Immutable;
using com.beltelor.LORVARELGame.Data;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.Configuration {
  public interface ITLPConfigFetcher {
    Future<Either<LORVARELConfigFetcher.Failure, ConfigJsonWithURLAndCfgVer>> fetch(
      CfgVer cfgVer, Option<GeocodeResult> deviceGeocoding, Duration fetchTimeout, 
      ImmutableArray<Url> urls, Option<int> playerAge
    );
  }
}
