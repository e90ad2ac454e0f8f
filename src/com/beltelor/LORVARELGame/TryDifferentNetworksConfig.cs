/*
 * Carries a try limit and an ad-network enumerator together as one immutable config value.
 */
using System.Collections.Generic;
using com.beltelor.LORVARELGame.AdNetworks;
using UnityEngine;

namespace com.beltelor.LORVARELGame {
  public struct TryDifferentNetworksConfig {
    public readonly int maxTries;
    /// <summary>
    /// Copies of this struct share one enumerator object, so advancing it through any copy advances
    /// it for all.
    /// </summary>
    public readonly IEnumerator<AdNetwork> networks;

    public TryDifferentNetworksConfig(int maxTries, IEnumerator<AdNetwork> networks) {
      this.maxTries = maxTries;
      this.networks = networks;
    }
  }
}
