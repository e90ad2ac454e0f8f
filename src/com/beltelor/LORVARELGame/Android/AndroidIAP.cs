/*
 * Wraps the Google in-app billing plugin's event callbacks in futures for inventory queries and
 * purchases. init subscribes to the billing-supported and not-supported events, starts the plugin,
 * and completes the shared billingSupportedPromise with true or false. querySKUs and
 * purchaseProduct pass their arguments to static queue objects. Each queue's worker waits for that
 * billing result and fails at once when billing is unsupported. Otherwise it attaches one-shot
 * handlers to the matching plugin events and then calls the plugin. Only init completes
 * billingSupportedPromise, so queued requests make no progress until it has been called.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Logger;

namespace com.beltelor.LORVARELGame.Android {
  public static class AndroidIAP {
    /// <summary>
    /// Set by the Future.async callback below and completed only in init, always with a value
    /// rather than an error, so an unsupported store shows up as false.
    /// </summary>
    static Promise<bool> billingSupportedPromise;

    /// <summary>
    /// Pairs one SKU's store details with only the purchases whose productId matches it; that
    /// purchase list can be empty.
    /// </summary>
    public struct SKUWithPurchases {
      public readonly GoogleSkuInfo sku;
      public readonly ReadOnlyCollection<GooglePurchase> purchases;

      public SKUWithPurchases(
        GoogleSkuInfo sku, ReadOnlyCollection<GooglePurchase> purchases
      ) {
        this.sku = sku;
        this.purchases = purchases;
      }

      /// <summary>
      /// True when at least one attached purchase is in the Purchased state; an empty purchase list
      /// gives false.
      /// </summary>
      public bool isPurchased { get {
        return purchases.Any(p => 
          p.purchaseState == GooglePurchase.GooglePurchaseState.Purchased
        );
      } }

      public override string ToString() {
        return string.Format(
          "SKUWithPurchases[sku: [{0}], isPurchased: {1}, "+
          "purchases: {2}]",
          sku, isPurchased,
          purchases.asString()
        );
      }
    }

    /// <summary> Indicates if android store can be queried at all. </summary>
    public static Future<bool> billingSupported = Future.async<bool>(
      promise => billingSupportedPromise = promise
    );

    /// <summary>
    /// Worker for inventory queries: completes the promise with one entry per SKU info the store
    /// returned, or with an error when billing is unsupported or the plugin reports failure.
    /// </summary>
    static readonly ASyncOneAtATimeQueue<string[], ReadOnlyCollection<SKUWithPurchases>> querySKUsQueue =
      new ASyncOneAtATimeQueue<string[], ReadOnlyCollection<SKUWithPurchases>>(
        "AndroidIAP querySKUs",
        (skus, promise) => {
          billingSupported.onSuccess(supported => {
            if (!supported) {
              promise.completeError(new Exception("Billing not supported"));
              return;
            }

            // Declared before the handlers and assigned after them, so each handler's closure sees
            // the final delegate by the time it runs.
            Action unsubscribe = null;

            // Fail and success handlers
            Action<
              System.Collections.Generic.List<GooglePurchase>, 
              System.Collections.Generic.List<GoogleSkuInfo>
            > onSuccess = (list, infos) => {
              // Detaching first keeps a later inventory event, such as one from the next queued
              // query, from reaching this handler and completing the same promise again.
              unsubscribe();
              // Groups purchases under their SKU by productId: store infos [a, b] with purchases
              // [a, a] give a with two purchases and b with an empty list.
              promise.completeSuccess(
                new ReadOnlyCollection<SKUWithPurchases>(
                  infos.Select(info => new SKUWithPurchases(
                    info,
                    new ReadOnlyCollection<GooglePurchase>(
                      list.Where(purchase => purchase.productId == info.productId).ToList()
                    )
                  )).ToList()
                )
              );
            };
            Action<string> onFailure = error => {
              unsubscribe();
              promise.completeError(new Exception(
                $"Querying for skus {skus.asString()} failed with {error}"
              ));
            };

            // Unsubscribe method - no need to listen for success or fail anymore
            unsubscribe = () => {
              GoogleIABManager.queryInventorySucceededEvent -= onSuccess;
              GoogleIABManager.queryInventoryFailedEvent -= onFailure;
            };

            // Subscribe and query.
            GoogleIABManager.queryInventorySucceededEvent += onSuccess;
            GoogleIABManager.queryInventoryFailedEvent += onFailure;
            // Both handlers are attached before the plugin call, so a result event raised during
            // or right after the call still reaches them.
            GoogleIAB.queryInventory(skus);
          });
        }
      );

    public static Future<SKUWithPurchases> querySKU(string sku) {
      // First throws if the store returned no entry with this productId, for example for an
      // unknown SKU id.
      return querySKUs(sku).map(
        skus => skus.First(data => data.sku.productId == sku)
      );
    }

    public static Future<ReadOnlyCollection<SKUWithPurchases>> querySKUs(
      params string[] skus
    ) {
      return querySKUsQueue.query(skus);
    }

    static readonly ASyncOneAtATimeQueue<string, GooglePurchase> purchaseProductQueue =
      new ASyncOneAtATimeQueue<string, GooglePurchase>(
        "AndroidIAP purchaseProduct",
        (sku, promise) => {
          billingSupported.onSuccess(supported => {
            if (!supported) {
              promise.completeError(new Exception("Billing not supported"));
              return;
            }

            Action unsubscribe = null;

            // Success and failure events
            Action<GooglePurchase> onSuccess = purchase => {
              // Same one-shot pattern as the inventory query: both purchase handlers are detached
              // before the promise is completed.
              unsubscribe();
              promise.completeSuccess(purchase);
            };
            // The plugin's numeric error code is kept in the message, in parentheses after the
            // error text.
            Action<string, int> onFailure = (error, errorNo) => {
              unsubscribe();
              promise.completeError(
                new Exception($"Purchasing {sku} failed with {error} ({errorNo})")
              );
            };

            // Unsubscribe method - no need to listen for success or fail anymore
            unsubscribe = () => {
              GoogleIABManager.purchaseSucceededEvent -= onSuccess;
              GoogleIABManager.purchaseFailedEvent -= onFailure;
            };

            // Subscribe and query.
            GoogleIABManager.purchaseSucceededEvent += onSuccess;
            GoogleIABManager.purchaseFailedEvent += onFailure;
            GoogleIAB.purchaseProduct(sku);
          });
        }
      );

    public static Future<GooglePurchase> purchaseProduct(string sku) {
      return purchaseProductQueue.query(sku);
    }

    /// <summary>
    /// Queries and purchases wait on billingSupported, and this is the only place its promise is
    /// completed, so it must run before they can proceed.
    /// </summary>
    public static void init(string publicKey) {
      Action unsubscribe = null;

      Action onBillingSupported = () => {
        unsubscribe();
        Log.info("Google Billing is supported.");
        billingSupportedPromise.completeSuccess(true);
      };
      Action<string> onBillingNotSupported = error => {
        unsubscribe();
        Log.warn($"Google Billing is not supported: {error}");
        billingSupportedPromise.completeSuccess(false);
      };

      unsubscribe = () => {
        GoogleIABManager.billingSupportedEvent -= onBillingSupported;
        GoogleIABManager.billingNotSupportedEvent -= onBillingNotSupported;
      };
      
      GoogleIABManager.billingSupportedEvent += onBillingSupported;
      GoogleIABManager.billingNotSupportedEvent += onBillingNotSupported;
      // Plugin logging follows Unity's debug-build flag.
      GoogleIAB.enableLogging(UnityEngine.Debug.isDebugBuild);
      // The support handlers are already subscribed at this point, so the result event raised
      // after init reaches them.
      GoogleIAB.init(publicKey);
    }
  }
}
