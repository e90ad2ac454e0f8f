/*
 * Holds configuration values for offerwalls, incentivized ads, the Batch SDK, banners and external
 * links, plus the policies that decide when ads are enabled. Most types are structs with readonly
 * fields set once in their constructor. AndroidIAPData does work when it is constructed: it
 * initializes AndroidIAP and starts checking whether the no-ads item was bought, and exposes the
 * answer as a future.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using com.beltelor.LORVARELGame.Android;
using com.beltelor.LORVARELGame.Offerwalls;
using com.beltelor.LORVARELLib.Concurrent;
using com.beltelor.LORVARELLib.Configuration;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using Batch;
using com.beltelor.LORVARELLib.Extensions;
using UnityEngine;
// ReSharper disable InconsistentNaming

namespace com.beltelor.LORVARELGame.Config {
    public struct OfferwallsCfg {
        public readonly StartAppCfg.Ids startAppIds;
        public readonly ReadOnlyCollection<OfferwallEntry> entries;
        public readonly bool disableForNoAds;

        public OfferwallsCfg(
            StartAppCfg.Ids startAppIds, ReadOnlyCollection<OfferwallEntry> entries, 
            bool disableForNoAds
        ) {
            this.startAppIds = startAppIds;
            this.entries = entries;
            this.disableForNoAds = disableForNoAds;
        }

        /// <summary>
        /// Each entry's weight is passed to randomElementByWeight, and the chosen entry is mapped
        /// to its type inside the Option.
        /// </summary>
        public Option<LORVARELOfferwallType> randomType => 
            entries.randomElementByWeight(_ => _.weight).map(_ => _.type);

        public struct OfferwallEntry : IEquatable<OfferwallEntry> {
            public readonly LORVARELOfferwallType type;
            public readonly float weight;

            public OfferwallEntry(LORVARELOfferwallType type, float weight) {
                this.type = type;
                this.weight = weight;
            }

            /// <summary>
            /// weight is compared with float.Equals rather than ==, so two entries whose weights
            /// are both NaN count as equal.
            /// </summary>
            public bool Equals(OfferwallEntry other) =>
                    type == other.type && weight.Equals(other.weight);

            public override bool Equals(object obj) {
                if (ReferenceEquals(null, obj)) return false;
                return obj is OfferwallEntry && Equals((OfferwallEntry) obj);
            }

            /// <summary>
            /// Hashes the same two fields that Equals compares, so equal entries always hash alike.
            /// For example, a type with value 2 gives 794 XOR the weight's hash.
            /// </summary>
            public override int GetHashCode() => ((int) type * 397) ^ weight.GetHashCode();

            static readonly IEqualityComparer<OfferwallEntry> TypeWeightComparerInstance = 
                new TypeWeightEqualityComparer();
            public static IEqualityComparer<OfferwallEntry> typeWeightComparer => 
                TypeWeightComparerInstance;

            /// <summary>
            /// Applies the same type-and-weight rule as the struct's own Equals and GetHashCode,
            /// for collections that take an IEqualityComparer.
            /// </summary>
            sealed class TypeWeightEqualityComparer : IEqualityComparer<OfferwallEntry> {
                public bool Equals(OfferwallEntry x, OfferwallEntry y) =>
                    x.type == y.type && x.weight.Equals(y.weight);

                public int GetHashCode(OfferwallEntry obj) =>
                    ((int) obj.type * 397) ^ obj.weight.GetHashCode();
            }

            public override string ToString() => $"OfferwallEntry[type: {type}, weight: {weight}]";

            /// <summary>
            /// Both operators delegate to Equals, so == also treats NaN weights as equal.
            /// </summary>
            public static bool operator ==(OfferwallEntry left, OfferwallEntry right) => left.Equals(right);
            public static bool operator !=(OfferwallEntry left, OfferwallEntry right) => !left.Equals(right);
        }

        public override string ToString() => 
            $"Offerwalls[startAppIds: {startAppIds}, entries: {entries}, disableForNoAds: {disableForNoAds}]";
    }

    public struct IncentivizedCfg {
        public readonly AdNetworkEmitter adNetworks;

        public IncentivizedCfg(AdNetworkEmitter adNetworks) {
            this.adNetworks = adNetworks;
        }

        public override string ToString() => 
            $"Incentivized[adNetworks: {adNetworks}]";
    }

    public struct BatchCfg {
        public readonly string androidApiKey;
        public readonly string iosApiKey;
        public readonly bool alwaysEnabled;
        public readonly SetupCallbacks setupCallbacks;

        public BatchCfg(
            string androidApiKey, string iosApiKey, bool alwaysEnabled, 
            SetupCallbacks setupCallbacks
        ) {
            this.androidApiKey = androidApiKey;
            this.iosApiKey = iosApiKey;
            this.alwaysEnabled = alwaysEnabled;
            this.setupCallbacks = setupCallbacks;
        }

        public override string ToString() => 
            $"Batch[androidApiKey: {androidApiKey}, iosApiKey: {iosApiKey}, alwaysEnabled: {alwaysEnabled}, " +
            $"setupCallbacks: {setupCallbacks}]";

        /// <summary>
        /// Unlike the other config fields, these delegates are not readonly; they are marked
        /// AssignedInConfigLoading and receive the BatchPlugin before and after it starts.
        /// </summary>
        public struct SetupCallbacks {
            [AssignedInConfigLoading]
            public Act<BatchPlugin> beforeStart;
            [AssignedInConfigLoading]
            public Act<BatchPlugin> afterStart;

            public SetupCallbacks(Act<BatchPlugin> beforeStart, Act<BatchPlugin> afterStart) {
                this.beforeStart = beforeStart;
                this.afterStart = afterStart;
            }

            /// <summary>
            /// Two do-nothing delegates, so code that invokes the callbacks needs no null checks
            /// when no setup is configured.
            /// </summary>
            public static readonly SetupCallbacks empty = new SetupCallbacks(_ => { }, _ => { });
        }
    }

    public struct BannerCfg {
        public enum Type { Top, Bottom }
        public readonly Type type;

        public readonly AdNetworkEmitter adNetworks;

        public BannerCfg(Type type, AdNetworkEmitter adNetworks) {
            this.type = type;
            this.adNetworks = adNetworks;
        }

        public override string ToString() => 
            $"Banner[type: {type}, adNetworks: {adNetworks}]";
    }

    public struct LinksCfg {
        private readonly IConfig links;
        public LinksCfg(IConfig links) { this.links = links; }

        public Option<string> googlePlus => this["g+"];
        public Option<string> twitter => this["twitter"];
        public Option<string> facebook => this["facebook"];
        public Option<string> moreGames => this["more-games"];
        public Option<string> rate => this["rate"];

        /// <summary>
        /// Every named link above goes through this indexer with a fixed key; for example, twitter
        /// reads "twitter" from the wrapped IConfig via optString.
        /// </summary>
        public Option<string> this[string key] => links.optString(key);

        public override string ToString() => $"Links({links})";
    }

    /// <summary>
    /// Three implementations of IAdsEnabledWhen. Only Unlicensed carries data: an Android public
    /// key and timeoutS.
    /// </summary>
    public static class AdsEnabledWhen {
        public class Unlicensed : IAdsEnabledWhen {
            public readonly string androidPublicKey;
            public readonly float timeoutS;

            public Unlicensed(string androidPublicKey, float timeoutS) {
                this.androidPublicKey = androidPublicKey;
                this.timeoutS = timeoutS;
            }

            public override string ToString() => 
                $"Unlicensed[androidPublicKey: {androidPublicKey}, timeoutS: {timeoutS}]";
        }

        public class Never : IAdsEnabledWhen {
            public override string ToString() => "Never";
        }

        public class IfNotPurchased : IAdsEnabledWhen {
            public override string ToString() => "IfNotPurchased";
        }
    }

    public class AndroidIAPData {
        public readonly string noAdsSku;
        public readonly Future<bool> noAdsPurchasedOnStart;

        public AndroidIAPData(string publicKey, string noAdsSku) {
            this.noAdsSku = noAdsSku;
            // AndroidIAP is initialized before billingSupported is read on the next line.
            AndroidIAP.init(publicKey);
            // When billing is not supported, the future resolves to false without querying the
            // SKU.
            noAdsPurchasedOnStart = AndroidIAP.billingSupported.flatMap(supported => 
                supported ? checkNoAdsPurchased() : Future.successful(false)
            );
        }

        /// <summary>
        /// Both outcomes of querySKU complete p with a success value: a result gives its
        /// isPurchased flag and an error gives false, so a failed query never surfaces as an error.
        /// </summary>
        private Future<bool> checkNoAdsPurchased() => 
            Future.a<bool>(p => AndroidIAP.querySKU(noAdsSku).onComplete(t =>
                t.voidFold(
                    v => p.completeSuccess(v.isPurchased),
                    e => p.completeSuccess(false)
                )
            ));

        public override string ToString() => 
            $"AndroidIAPData[noAdsSku: {noAdsSku}, noAdsPurchased: {noAdsPurchasedOnStart}]";
    }
}
