// Stand-in for the WindySprite asset: holds its sprite; regenerating builds no mesh.
using UnityEngine;

public class WindySprite : MonoBehaviour {
  public Sprite sprite { get; set; }
  /// <summary>The sprite the mesh was last regenerated with.</summary>
  public Sprite generatedSprite { get; private set; }
  public void regenerate(bool force) => generatedSprite = sprite;
}
