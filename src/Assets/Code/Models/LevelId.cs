/*
 * Small value types that name a level; LevelId wraps a LevelNumber, which compares by its integer.
 */
namespace Assets.Code.Models {
  /// <summary>
  /// A level, 1-based; -2 means not parsed yet and -1 an empty scene name.
  /// </summary>
  public struct LevelNumber {
    public readonly int value;

    public LevelNumber(int value) {
      this.value = value;
    }

    public static bool operator ==(LevelNumber a, LevelNumber b) => a.value == b.value;
    public static bool operator !=(LevelNumber a, LevelNumber b) => !(a == b);
    public override bool Equals(object obj) => obj is LevelNumber other && this == other;
    /// <summary>
    /// The hash is the number itself, which agrees with ==.
    /// </summary>
    public override int GetHashCode() => value;
    public override string ToString() => value.ToString();
  }

  public struct LevelId {
    public readonly LevelNumber number;

    public LevelId(LevelNumber number) {
      this.number = number;
    }

    /// <summary>
    /// LevelInfoPanelBinding uses this conversion to get the number for getLevelLabel.
    /// </summary>
    public static explicit operator LevelNumber(LevelId id) => id.number;
    /// <summary>
    /// For example, level 1 prints as "LevelId(1)" in Main's log.
    /// </summary>
    public override string ToString() => $"{nameof(LevelId)}({number})";
  }
}
