/*
 * Android-only StartApp offerwall. Construction starts loading an ad, and the listener's first
 * callback marks it ready on the main thread. show() clears readiness, displays the ad and
 * immediately requests the next one, so readiness returns only after the next load.
 */
using com.beltelor.LORVARELGame.AdNetworks;
using com.beltelor.LORVARELGame.Config;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;

namespace com.beltelor.LORVARELGame.Offerwalls {
    class StartAppOfferwall : LORVARELOfferwall {
        private readonly StartApp.StartAppWrapper wrapper;
        private readonly StartAppAdEventListener listener;
        
        public StartAppOfferwall(StartAppCfg.Ids ids) {
            wrapper = new StartApp.StartAppWrapper(ids.appId, ids.developerId, false);
            listener = new StartAppAdEventListener(
                () => ASync.OnMainThread(() => isReady = true),
                () => ASync.OnMainThread(() => { })
            );
            isReady = false;
            requestAd();
        }

        /// <summary>
        /// Builds an offerwall only when running on Android; on any other platform the result is
        /// none.
        /// </summary>
        public static Option<LORVARELOfferwall> apply(StartAppCfg.Ids ids) => 
            (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            .opt(() => (LORVARELOfferwall) new StartAppOfferwall(ids));

        protected override string type => "startapp";

        public override void show() {
            base.show();
            if (!isReady)
                Log.warn("StartApp offerwall: no ad ready, but show() called.");
            else {
                // Readiness is cleared before showing, so another show() before the next load
                // finishes only logs a warning.
                isReady = false;
                wrapper.showAd();
                requestAd();
            }
        }

        private void requestAd() {
            wrapper.loadAd(
                StartApp.StartAppWrapper.InterstitialMode.OFFERWALL, listener
            );
        }
    }
}
