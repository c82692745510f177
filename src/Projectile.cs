/*
 * On its first collision the projectile bursts into five randomly chosen gibs, flung up and
 * sideways with random spin, and destroys itself.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {

	public GameObject[] gibs;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D (Collision2D collision) {
			for(int i = 0; i < 5; i++) {
				GameObject tempGib = Instantiate(gibs[Random.Range(0,gibs.Length)], transform.position, Quaternion.identity) as GameObject;
				tempGib.rigidbody2D.velocity = new Vector2(Random.Range(-10f, 10f), Random.Range(0f, 20f));
				tempGib.rigidbody2D.angularVelocity = Random.Range(-500f, 500f);
				// Each gib is removed after a quarter second.
				Destroy(tempGib, 0.25f);
			}

			Destroy(gameObject);
	}
}
