// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): the interfaces that name Unity's messages.
using UnityEngine;

namespace com.beltelor.LORVARELLib.Components.Interfaces {
  public interface IMB_Awake { void Awake(); }
  public interface IMB_Start { void Start(); }
  public interface IMB_Update { void Update(); }
  public interface IMB_FixedUpdate { void FixedUpdate(); }
  public interface IMB_OnEnable { void OnEnable(); }
  public interface IMB_OnDestroy { void OnDestroy(); }
  public interface IMB_OnValidate { void OnValidate(); }
  public interface IMB_OnTriggerEnter2D { void OnTriggerEnter2D(Collider2D collider); }
}
