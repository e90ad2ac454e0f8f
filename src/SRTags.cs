/// <summary>
/// Keeps each tag name as a string constant and also exposes all of them, except the private one,
/// as a single read-only list in declaration order, so callers can either reference one tag or
/// iterate over every tag.
/// </summary>
public sealed class SRTags {
    private const string _tsInternal = "1.1.1-Unity5";

    public const string Untagged    = "Untagged";
    public const string Respawn     = "Respawn";
    public const string Finish      = "Finish";
    public const string EditorOnly  = "EditorOnly";
    public const string MainCamera  = "MainCamera";
    public const string Player      = "Player";
    public const string GameController = "GameController";
    public const string coin        = "coin";
    /// <summary>
    /// This differs from Finish only in case, and C# string equality is ordinal and case-sensitive,
    /// so the two are separate tags.
    /// </summary>
    public const string finish      = "finish";
    public const string mud         = "mud";
    public const string Enemy       = "Enemy";
    public const string Biker       = "Biker";
    public const string menu        = "menu";
    public const string fire        = "fire";
    public const string cement      = "cement";
    public const string bomb        = "bomb";
    /// <summary>
    /// The identifiers use underscores, but the stored values keep their spaces.
    /// </summary>
    public const string zombie_g    = "zombie g";
    public const string zombie_p    = "zombie p";
    public const string agent       = "agent";
    public const string water       = "water";
    public const string lava        = "lava";
    public const string hp_pot      = "hp pot";
    public const string Main_ground = "Main ground";

    /// <summary>
    /// A private constructor on a sealed class prevents instances and subclasses, so only the
    /// static members are usable.
    /// </summary>
    private SRTags() { }

    public static System.Collections.Generic.IList<string> All { get { return __all; } }
    /// <summary>
    /// The ReadOnlyCollection wrapper makes Add, Remove and indexer writes through All throw
    /// NotSupportedException.
    /// </summary>
    private static System.Collections.Generic.IList<string> __all = new System.Collections.ObjectModel.ReadOnlyCollection<string>(
        new string[] { Untagged, Respawn, Finish, EditorOnly, MainCamera, Player, GameController, coin, finish, mud, Enemy, Biker, menu, fire, cement, bomb, zombie_g, zombie_p, agent, water, lava, hp_pot, Main_ground }
    );
}
