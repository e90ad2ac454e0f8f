using com.beltelor.LORVARELLib.Components.Interfaces;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Reactive;
using Assets.Code.Screens;
using UnityEngine;

namespace Assets.Code {
  /// <summary>
  /// The player's car: gas speeds its body up, and it tells when it reaches the finish.
  /// </summary>
  [RequireComponent(typeof(Rigidbody2D)), RequireComponent(typeof(Collider2D))]
  public class BaseCar : MonoBehaviour, IMB_Awake, IMB_OnTriggerEnter2D {
    [SerializeField] float acceleration = 10;

    public Rigidbody2D body { get; private set; }
    /// <summary>
    /// The car's hp, when the world gives the player health.
    /// </summary>
    public Option<IRxRef<uint>> healthOpt { get; private set; }

    readonly Subject<Unit> _onFinish = new Subject<Unit>();
    public IObservable<Unit> onFinish => _onFinish;

    public void Awake() {
      body = gameObject.GetComponent<Rigidbody2D>();
    }

    public void init(Option<uint> startingHp) => healthOpt = startingHp.map(hp => RxRef.a(hp));

    public void drive(PlayScreen.CarInput input, float deltaTime) {
      if (input.gas) body.velocity += new Vector2(acceleration * deltaTime, 0);
    }

    public void OnTriggerEnter2D(Collider2D other) {
      if (other.gameObject.tag == SRTags.Finish) _onFinish.push(F.unit);
    }
  }
}
