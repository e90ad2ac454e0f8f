// Stand-in for DOTween's animation component: records which way it last played; nothing is tweened.
using UnityEngine;

namespace DG.Tweening {
  public class DOTweenAnimation : MonoBehaviour {
    public float duration = 1;
    /// <summary>True after DORestart, false after DOPlayBackwards, null before either.</summary>
    public bool? playedForward { get; private set; }

    public void DORestart() => playedForward = true;
    public void DOPlayBackwards() => playedForward = false;
  }
}
