using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is one static scene, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {
  /// <summary>Loads the scene objects of one test and destroys them after it.</summary>
  public abstract class SceneTest : IDisposable {
    readonly List<GameObject> roots = new List<GameObject>();

    protected T load<T>(Action<T> scene = null) where T : Component {
      var component = StandIn.load(null, scene);
      roots.Add(component.gameObject);
      return component;
    }

    protected GameObject child(Component parent, string name) {
      var go = new GameObject(name);
      go.transform.parent = parent.transform;
      return go;
    }

    protected static void frames(int count, float deltaTime = 0.02f) {
      for (var i = 0; i < count; i++) StandIn.frame(deltaTime);
    }

    public virtual void Dispose() {
      foreach (var root in roots) UnityEngine.Object.Destroy(root);
      StandIn.frame();
    }
  }
}
