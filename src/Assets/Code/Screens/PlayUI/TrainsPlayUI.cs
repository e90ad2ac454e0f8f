/*
 * Standard play UI that also sets its speedometer to the car's speed over 40 before returning the
 * usual input; init must run first.
 */
using Assets.Code.UI;
using UnityEngine;

namespace Assets.Code.Screens.PlayUI {
  public class TrainsPlayUI : StandardPlayUI {
    const float maxSpeed = 40;

    [SerializeField] SpeedometerBinding speedometer;

    BaseCar car;

    public virtual void init(BaseCar car) {
      this.car = car;
    }

    public override PlayScreen.CarInput fixedUpdateControls() {
      // A speed of 20 gives 0.5, and speeds above 40 give more than 1.
      speedometer.targetPercentage = car.body.velocity.magnitude / maxSpeed;
      return base.fixedUpdateControls();
    }
  }
}
