/*
 * Spike head that stays active only once the best collected-items count reaches 40. When it
 * touches an enemy-tagged object or layer 10, through a trigger or a collision with the same
 * handling, it heals the player, scatters five gibs at the enemy's position and destroys the
 * enemy.
 */
using UnityEngine;

public class SpikeHead : MonoBehaviour {

	public GameObject[] gibs;

	// Use this for initialization
	void Start () {
		if (UserData.Instance().GetBestCollectedItems() < 40) {
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void AddPowerUp () {

	}

	private void RemovePowerUp () {
		
	}
	void OnTriggerEnter2D (Collider2D collider) {
	
		if(collider.gameObject.CompareTag("Enemy") || collider.gameObject.layer == 10) {
			// The heal message is sent only when the grandparent is named Player, and the player's
			// hit-point cap still applies to it.
			if (transform.parent.parent.name == "Player")
				transform.parent.parent.gameObject.SendMessage("AddHitPoint");
			for(int i = 0; i < 5; i++) {
				GameObject tempGib = Instantiate(gibs[Random.Range(0,gibs.Length)], collider.gameObject.transform.position, Quaternion.identity) as GameObject;
				tempGib.rigidbody2D.velocity = new Vector2(Random.Range(-10f, 10f), Random.Range(0f, 20f));
				tempGib.rigidbody2D.angularVelocity = Random.Range(-500f, 500f);
				// Gibs here stay for 30 seconds.
				Destroy(tempGib, 30f);
			}
			Destroy(collider.gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D collision) {

				if(collision.gameObject.CompareTag("Enemy") || collision.gameObject.layer == 10) {
					if (transform.parent.parent.name == "Player")
					transform.parent.parent.gameObject.SendMessage("AddHitPoint");
						for(int i = 0; i < 5; i++) {
							GameObject tempGib = Instantiate(gibs[Random.Range(0,gibs.Length)], collision.gameObject.transform.position, Quaternion.identity) as GameObject;
							tempGib.rigidbody2D.velocity = new Vector2(Random.Range(-10f, 10f), Random.Range(0f, 20f));
							tempGib.rigidbody2D.angularVelocity = Random.Range(-500f, 500f);
							Destroy(tempGib, 30f);
						}
						Destroy(collision.gameObject);
				}
	}
}
