/*
 * Declares three empty hit classes for events, timings and app views.
 */
namespace com.beltelor.GoogleAnalytics {
  public class GAEvent {
  }

  public class GATiming {
  }

  public class GAAppView {
  }
}
