/// <summary>
/// Holds the layer number for Body; the private constructor prevents any instance.
/// </summary>
public sealed class SRLayers {
    public const int Body = 8;

    private SRLayers() { }
}
