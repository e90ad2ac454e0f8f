using System;

namespace Assets.Code {
  [Serializable]
  public class WorldCarType {
  }

  [Serializable]
  public class CarSprites {
  }

  [Serializable]
  public class WorldBackgroundBinding {
  }

  /// <summary>
  /// A variant of the game.
  /// </summary>
  public enum GameFlavor {
  }
}
