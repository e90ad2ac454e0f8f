using System;
using System.IO;
using System.Linq;
using com.beltelor.LORVARELGame;
using com.beltelor.LORVARELGame.Init;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests {
  public class LibraryTests : SceneTest {
    static readonly Color black = new Color(0, 0, 0), white = new Color(1, 1, 1), red = new Color(1, 0, 0);

    [Fact]
    public void drawOutlineDrawsFourOffsetLabelsThenTheTextAndRestoresTheColour() {
      var style = new GUIStyle();
      style.normal.textColor = white;
      StandIn.frame();
      OGUI.DrawOutline(new Rect(10, 20, 100, 30), "Go", style, black);
      // The outline is four labels 2 px off to the left, right, up and down in the outline colour,
      // then the text at the rect in the style's colour.
      Assert.Equal(new[] { (8f, 20f, black), (12f, 20f, black), (10f, 18f, black), (10f, 22f, black), (10f, 20f, white) },
        StandIn.labels.Select(l => (l.position.x, l.position.y, l.color)));
      Assert.Equal(white, style.normal.textColor);
    }

    [Fact]
    public void drawOutlineWithAnInnerColourLeavesTheStyleInIt() {
      var style = new GUIStyle();
      StandIn.frame();
      // With an inner colour the text is drawn in it, and the style keeps that colour afterwards.
      OGUI.DrawOutline(new Rect(0, 0, 10, 10), "Go", style, black, red);
      Assert.Equal((0f, 0f, red), StandIn.labels.Select(l => (l.position.x, l.position.y, l.color)).Last());
      Assert.Equal(4, StandIn.labels.Count(l => l.color.Equals(black)));
      Assert.Equal(red, style.normal.textColor);
    }

    [Fact]
    public void blockUIHandsOutItsSpinner() {
      var blockUI = load<LORVARELGameBlockUI>();
      Assert.Same(blockUI.transform.FindChild("_spinner").gameObject.GetComponent<Image>(), blockUI.spinner);
    }

    [Fact]
    public void rocqAnalyticsNoOpLogsTheNotInitializingDebugLine() {
      var output = new StringWriter();
      var console = Console.Out;
      Console.SetOut(output);
      // The console is restored in finally, so later tests keep their output even if initialize
      // throws.
      try { RocqAnalytics.instance.initialize(); }
      finally { Console.SetOut(console); }
      Assert.Contains("Not initializing Rocq", output.ToString());
    }
  }
}
