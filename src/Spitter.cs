/*
 * Fires bullet from the Muzzle child on a repeating timer, setting ShootTrigger on its animator
 * for each shot.
 */
using UnityEngine;

public class Spitter : MonoBehaviour {

	public GameObject bullet;
	public Vector2 bulletSpeed;
	public float bulletInterval = 2;
	public float bulletOffset = 0;

	private Transform muzzle;
	private Animator anim;
	
	// Use this for initialization
	void Start () {
		// The first shot waits interval plus offset, then each shot schedules the next: interval 2
		// with offset 1 fires at 3, 5 and 7 seconds.
		Invoke("ShootBullet",  bulletInterval + bulletOffset);
		muzzle = gameObject.transform.Find("Muzzle");
		anim = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void ShootBullet () {
			anim.SetTrigger("ShootTrigger");
			GameObject firedBullet = Instantiate(bullet, muzzle.position, Quaternion.identity) as GameObject;
			firedBullet.rigidbody2D.velocity = bulletSpeed;
			firedBullet.rigidbody2D.angularVelocity = Random.Range(-500f, 500f);
			// Each bullet lives five intervals, 10 seconds at an interval of 2.
			Destroy(firedBullet, bulletInterval * 5f);
			Invoke("ShootBullet",  bulletInterval);
	}

}
