/*
 * Base class for offerwalls. It tracks whether an ad is ready and records the Unity time whenever
 * it becomes ready. show() sends an analytics event labelled with the subclass's type and its
 * readiness.
 */
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;

namespace com.beltelor.LORVARELGame.Offerwalls {
    public abstract class LORVARELOfferwall {
        bool _isReady;
        protected abstract string type { get; }

        protected LORVARELOfferwall() { }

        public bool isReady {
            get { return _isReady; }
            protected set {
                _isReady = value;
                // Only assignments of true update the timestamp, so it keeps the last moment
                // readiness was gained even after isReady drops back to false.
                if (value) lastIsReadyTimestamp = UnityEngine.Time.time;
            }
        }

        public float lastIsReadyTimestamp { get; private set; }

        /// <summary>
        /// The action is "show-" plus type, for example "show-noop", and the label is "ready" or
        /// "not-ready".
        /// </summary>
        public virtual void show() => 
            LORVARELGame.instance.analytics.Event("offerwall", "show-" + type, isReady ? "ready" : "not-ready");
    }
}

#region No op

namespace com.beltelor.LORVARELGame.Offerwalls {
    public class NoOpOfferwall : LORVARELOfferwall {
        /// <summary>
        /// Nothing in this class sets isReady, so show() on this instance always reports
        /// "not-ready".
        /// </summary>
        public static readonly NoOpOfferwall instance = new NoOpOfferwall();

        protected override string type => "noop";
    }
}

#endregion
