/*
 * Turns taps on the panel's level buttons into a stream of level ids.
 */
using Assets.Code.Models;
using com.beltelor.LORVARELLib.Components.Interfaces;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Reactive;
using UnityEngine;

namespace Assets.Code.Screens.ScreenElements {
  /// <summary>
  /// The level buttons; the first is level 1.
  /// </summary>
  public class LevelSelectPanelBase : MonoBehaviour, IMB_Awake {
    [SerializeField] GameObject[] levelButtons;

    readonly Subject<LevelId> _levelButtonClick = new Subject<LevelId>();
    public Observable<LevelId> levelButtonClick => _levelButtonClick;

    public void Awake() {
      for (var i = 0; i < levelButtons.Length; i++) {
        // Declared inside the loop so each closure keeps its own number: index 0 gives level 1 and
        // index 1 gives level 2.
        var levelId = new LevelId(new LevelNumber(i + 1));
        levelButtons[i].uiClick().subscribe(_ => _levelButtonClick.push(levelId));
      }
    }
  }
}
