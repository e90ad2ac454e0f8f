/*
 * A serializable class with no fields, so it stores nothing.
 */
using System;

namespace Assets.Code.UI {
  [Serializable]
  public class GraphicStyle {
  }
}
