/*
 * Keeps its object with chance probability; for 0.3, about three in ten survive.
 */
using UnityEngine;

public class ProbabilityObject : MonoBehaviour {
	public float probability = 0.5f;
	// Use this for initialization
	void Start () {
		float rand = Random.Range (0.0f, 1.0f);
		if (probability < rand) {
				Destroy(gameObject);
		}
	}

}
