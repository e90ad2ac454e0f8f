/*
 * Connects the loading screen's scene object to screen navigation: the nested Init wraps the
 * behaviour, reports the Loading screen type and exposes its loading text image.
 */
using Assets.Code.Screens.enums;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Code.Screens {
  public class LoadingScreen : ScreenBehaviour {
    [SerializeField] Image loadingText;

    public class Init : DefaultScreen, IUsableScreen {
      readonly LoadingScreen backing;

      public Image loadingText => backing.loadingText;

      public Init(LoadingScreen backing) : base(ScreensEnum.Loading) {
        this.backing = backing;
      }

      /// <summary>
      /// Makes the inherited onLeaveTo return false, so leaving this screen reports that it should
      /// not be recorded in history.
      /// </summary>
      public override bool recordInHistory => false;
      /// <summary>
      /// The base onBecomeActive and disable toggle this behaviour's object.
      /// </summary>
      public override GameObject gameObject => backing.gameObject;
    }
  }
}
