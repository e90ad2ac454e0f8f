/*
 * Holds the level-finished prize box's scene references: its coin text, double-coins tap
 * forwarder, tweens, transforms, particles and car button, which keeps the car skin it is handed.
 */
using Assets.Code.Models;
using com.beltelor.LORVARELLib.Components;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Code.Screens.Coins {
  /// <summary>
  /// The prize box on the level-finished screen.
  /// </summary>
  public class WinningsBox : MonoBehaviour {
    public Text coinAmountText;
    public UIClickForwarder doubleCoins;
    public DOTweenAnimation doubleUpAnimation, doubleAdAnimation, boxPopAnimation;
    public Transform boxOpenCoins, boxClosed, spinningShine;
    public ParticleSystem openingFlash, openingFlashBang, glitter;
    public CarButton carButton;
  }

  /// <summary>
  /// Shows the car won.
  /// </summary>
  public class CarButton : MonoBehaviour {
    public CarsSkinModel model { get; private set; }

    /// <summary>
    /// Each call replaces the stored car; model stays null until the first call.
    /// </summary>
    public void setModel(CarsSkinModel car) => model = car;
  }
}
