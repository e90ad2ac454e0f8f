/*
 * Lists the four ad formats and gives them two conversions: a lowercase text name through a
 * lambda-backed Str instance, and a one-byte serialized form.
 */
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Data.typeclasses;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELGame.AdNetworks {
  public enum AdType : byte { Banner, Interstitial, Incentivized, Offerwall }

  public static class AdType_ {
    public static readonly Str<AdType> str =
      new Str.LambdaStr<AdType>(
        t => {
          switch (t) {
            case AdType.Banner: return "banner";
            case AdType.Interstitial: return "interstitial";
            case AdType.Incentivized: return "incentivized";
            case AdType.Offerwall: return "offerwall";
            // Reached only for values outside the four named members, such as one cast from an
            // unrecognised byte.
            default: return F.matchErr<string>("AdType", t.ToString());
          }
        }
      );

    /// <summary>
    /// Written as the enum's underlying byte, so reordering the members changes what previously
    /// stored bytes read back as.
    /// </summary>
    public static readonly ISerializedRW<AdType> serializedRW = 
      SerializedRW.byte_.mapTry(b => (AdType) b, a => (byte) a);
  }
}
