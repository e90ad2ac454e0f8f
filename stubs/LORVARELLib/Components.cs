// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): a component that turns the engine's taps into a stream.
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.beltelor.LORVARELLib.Components {
  public class UIClickForwarder : MonoBehaviour, IPointerClickHandler {
    readonly Subject<Unit> _onClick = new Subject<Unit>();
    public IObservable<Unit> onClick => _onClick;

    public void OnPointerClick(PointerEventData eventData) => _onClick.push(F.unit);
  }
}
