using System;
using UnityEngine;

namespace Assets.Code.Daily {
  [Serializable]
  public class NotificationTexts {
    public readonly string title, body;

    public NotificationTexts(string title, string body) {
      this.title = title;
      this.body = body;
    }
  }

  /// <summary>
  /// Local-notification titles and bodies to pick from.
  /// </summary>
  [Serializable]
  public class NotificationTextsLists {
    [SerializeField] string[] titles = {};
    [SerializeField] string[] bodies = {};

    /// <summary>
    /// A random title and a random body; an empty list gives its default.
    /// </summary>
    public NotificationTexts randomLocalNotificationText(string defaultTitle, string defaultBody) =>
      new NotificationTexts(random(titles, defaultTitle), random(bodies, defaultBody));

    static string random(string[] texts, string orElse) =>
      texts.Length == 0 ? orElse : texts[UnityEngine.Random.Range(0, texts.Length)];
  }
}
