// Stand-in for the TypeSafe asset's SortingLayer: a sorting layer's name and id.
namespace TypeSafe {
  public sealed class SortingLayer {
    public readonly string name;
    public readonly int id;

    public SortingLayer(string name, int id) {
      this.name = name;
      this.id = id;
    }
  }
}
