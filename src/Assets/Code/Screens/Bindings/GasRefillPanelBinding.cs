/*
 * Exposes the gas refill panel's four inspector-set buttons read-only, and shows or hides the
 * panel by activating its own game object.
 */
using UnityEngine;

namespace Assets.Code.Screens.Bindings {
  public class GasRefillPanelBinding : MonoBehaviour {
    [SerializeField] GameObject _closeButton, _freeRefill, _buyRefill, _watchVideo;

    public GameObject closeButton => _closeButton;
    public GameObject freeRefill => _freeRefill;
    public GameObject buyRefill => _buyRefill;
    public GameObject watchVideo => _watchVideo;

    public void show() => gameObject.SetActive(true);
    public void hide() => gameObject.SetActive(false);
  }
}
