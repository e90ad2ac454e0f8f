/*
 * Shows a reactive health value on a block bar, using the highest value seen since the last init
 * as the bar's maximum.
 */
using com.beltelor.LORVARELLib.Reactive;
using game_general.Utils.Behaviours;
using System;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Extensions;
using UnityEngine;

namespace Assets.Code.Screens.PlayUI
{
  [Serializable]
  public class HealthBarBinding {
    [SerializeField] BlockBar bar;

    Option<ISubscription> lastSub = Option<ISubscription>.None;
    public void init(IRxVal<uint> hp) {
      // Calling init again drops the earlier subscription.
      foreach (var sub in lastSub) sub.unsubscribe();
      var maxHealth = 0u;
      lastSub = hp.subscribe(delegate(uint _hp) {
        // Values 5, 3, 7 set maxActions to 5, then 7.
        if (maxHealth < _hp) {
          maxHealth = _hp;
          bar.maxActions = _hp;
        }
        bar.activeActions = _hp;
      }).some();
    }
    
    public void disable() => bar.gameObject.SetActive(false);
  }
}
