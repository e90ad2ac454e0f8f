// Stand-in for the Ferr2D terrain asset: the path's vertices and the terrain's tint; no mesh is built.
using System.Collections.Generic;
using UnityEngine;

public class Ferr2DT_TerrainMaterial : Object { }

public class Ferr2D_Path : MonoBehaviour {
  public List<Vector2> pathVerts = new List<Vector2>();
}

public class Ferr2DT_PathTerrain : MonoBehaviour {
  public Color vertexColor { get; set; } = new Color(1, 1, 1);
  public void Build(bool fullBuild) { }
}
