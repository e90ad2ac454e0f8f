/*
 * Exposes six named SortingLayer values as static properties, each reading one slot of a shared
 * read-only list built when the class first loads.
 */
using TypeSafe;

// ReSharper disable once InconsistentNaming
public sealed class SRSortingLayers {
    const string _tsInternal = "1.1.1-Unity5";

    SRSortingLayers() {}

    /// <summary>
    /// Each property reads __all by position, so reordering the array entries below changes which
    /// layer these properties return.
    /// </summary>
    public static SortingLayer Background => __all[0];
    public static SortingLayer Default => __all[1];
    public static SortingLayer Car => __all[2];
    public static SortingLayer Foreground => __all[3];
    public static SortingLayer Dialog => __all[4];
    public static SortingLayer Mascot => __all[5];

    /// <summary>
    /// Every caller gets the same ReadOnlyCollection wrapper, so Add, Remove or index assignment
    /// through it throws NotSupportedException.
    /// </summary>
    public static System.Collections.Generic.IList<SortingLayer> All => __all;

    static System.Collections.Generic.IList<SortingLayer> __all = new System.Collections.ObjectModel.ReadOnlyCollection<SortingLayer>(new [] {
        new SortingLayer("Background", 558015739),
        new SortingLayer("Default", 0),
        new SortingLayer("Car", 310426867),
        new SortingLayer("Foreground", 1916862021),
        new SortingLayer("Dialog", -1525011407),
        new SortingLayer("Mascot", -1502615339),

    });
}
