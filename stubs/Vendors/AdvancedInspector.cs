// Stand-in for the AdvancedInspector editor asset: its attributes only, which change nothing at run time.
using System;

namespace AdvancedInspector {
  public enum HelpType { Info, Error }
  public enum InspectorLevel { Basic, Advanced }

  public class AdvancedInspectorAttribute : Attribute {
    public AdvancedInspectorAttribute() { }
    public AdvancedInspectorAttribute(bool showScript) { }
  }

  public class InspectAttribute : Attribute {
    public InspectAttribute() { }
    public InspectAttribute(InspectorLevel level) { }
    public InspectAttribute(string methodName) { }
  }

  public class HelpAttribute : Attribute {
    public HelpAttribute(HelpType type, string message) { }
  }

  public class ReadOnlyAttribute : Attribute { }
  public class CreateDerivedAttribute : Attribute { }

  public class ExpandableAttribute : Attribute {
    public bool AlwaysExpanded { get; set; }
  }

  public class CollectionAttribute : Attribute {
    public bool AlwaysExpanded { get; set; }
  }

  public class DisplayAsParentAttribute : Attribute {
    public DisplayAsParentAttribute() { }
    public DisplayAsParentAttribute(bool displayAsParent) { }
  }

  public class GroupAttribute : Attribute {
    public GroupAttribute(string name) { }
  }
}
