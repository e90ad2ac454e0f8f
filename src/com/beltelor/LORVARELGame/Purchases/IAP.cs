using System;
using com.beltelor.LORVARELLib.Logger;

namespace com.beltelor.LORVARELGame.Purchases {
  /// <summary>
  /// A world's in-app purchase and its store listing.
  /// </summary>
  [Serializable]
  public class IAP {
    [Serializable]
    public class Listing {
      public string title;
    }

    public Listing defaultLanguageListing = new Listing();

    public void onValidate() {
      if (string.IsNullOrEmpty(defaultLanguageListing.title)) Log.warn($"{nameof(IAP)} has no store title!");
    }
  }
}
