/*
 * Bobbing collectible. Its height above the starting y is 0.8 raised to sin(5t), which swings
 * between 0.8 and 1.25 and is 1 when the sine is 0. It uses real time since startup, so time
 * scaling does not affect it. When the player touches it, it records the item, spawns the pop
 * effect and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class CollectibleItemPickup : MonoBehaviour {

	private Vector3 goalPosition;
	private float scaleRatio;
	private float originalY;
	
	public GameObject pop;

	// Use this for initialization
	void Start () {
		scaleRatio = 0.8f;
		originalY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		
		float bobHeight = Mathf.Pow( scaleRatio, Mathf.Sin( Time.realtimeSinceStartup * 5) );
		
		goalPosition = new Vector3( transform.position.x, originalY + bobHeight,  transform.position.z );
		transform.position = goalPosition;
	}
	
	void OnTriggerEnter2D( Collider2D collision )
	{
		if( collision.gameObject.CompareTag("Player") )
		{
			UserData.Instance().ItemCollected();
			Instantiate( pop, transform.position, Quaternion.identity );
			Destroy( gameObject );
		}
	}
}
