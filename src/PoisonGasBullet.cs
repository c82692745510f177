/*
 * On any collision or trigger contact, the object fades its alpha over half a second and is
 * destroyed then.
 */
using UnityEngine;

public class PoisonGasBullet : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col) {
		gameObject.AddComponent<FadeOutAlphaObject>().duration = 0.5f;
		Destroy(gameObject, 0.5f);
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        gameObject.AddComponent<FadeOutAlphaObject>().duration = 0.5f;
        Destroy(gameObject, 0.5f);
    }
}
