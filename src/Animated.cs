using UnityEngine;

/// <summary>
/// The animation on a coin; enabling the component runs it.
/// </summary>
public class Animated : MonoBehaviour {
}
