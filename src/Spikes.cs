using UnityEngine;

/// <summary>
/// Holds no logic; the player reacts only to the Enemy tag or layer 10.
/// </summary>
public class Spikes : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
