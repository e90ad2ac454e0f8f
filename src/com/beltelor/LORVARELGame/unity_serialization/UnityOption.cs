using System;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace com.beltelor.LORVARELGame.unity_serialization {
  /// <summary>
  /// An optional value that Unity can serialize; it is Some when set in the inspector.
  /// </summary>
  [Serializable]
  public class UnityOption<A> {
    [SerializeField] bool _isSome;
    [SerializeField] A _value;

    public Option<A> value => _isSome ? _value.some() : Option<A>.None;
  }

  [Serializable]
  public class UnityOptionInt : UnityOption<int> {
  }
}
