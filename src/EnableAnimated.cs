using UnityEngine;

public class EnableAnimated : MonoBehaviour {
	public bool turnOn;

	// Use this for initialization
	void Start () {
		// Throws if there is no child named "coin" or it has no Animated component.
		transform.FindChild("coin").GetComponent<Animated>().enabled = turnOn;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
