/*
 * Fires bullets from a Muzzle child on a repeating Invoke timer: the first after bulletInterval
 * plus bulletOffset, then every bulletInterval. Each bullet gets bulletSpeed and is destroyed
 * after five intervals (10 s at the default of 2).
 */
using UnityEngine;

public class Gasser : MonoBehaviour {

	public GameObject bullet;
	public Vector2 bulletSpeed;
	public float bulletInterval = 2f;
	public float bulletOffset;
	private Transform muzzle;
	Animator anim;

	// Use this for initialization
	void Start () {
		Invoke("ShootBullet", bulletInterval + bulletOffset);
		muzzle = gameObject.transform.Find("Muzzle");

		anim = gameObject.GetComponent<Animator>();
	}
	
	void ShootBullet()
	{
		GameObject firedBullet = (GameObject) Instantiate(bullet, muzzle.position, Quaternion.identity);
		firedBullet.rigidbody2D.velocity = bulletSpeed;
		Destroy(firedBullet, bulletInterval * 5);
		Invoke("ShootBullet", bulletInterval);
		anim.SetTrigger("ShootTrigger");
	}
}
