/*
 * Moves a flying enemy each physics step. It bobs up and down along a sine curve and drifts by
 * speed times direction. Whenever the area between the two wall-check points overlaps the wall
 * layer, it reverses direction and mirrors its sprite.
 */
using UnityEngine;
using System.Collections;

public class EnemyFlyer : MonoBehaviour {

	private Vector2 goalPosition;
	public Vector2 speed;
	
	public Transform wallCheckTop;
	public Transform wallCheckBottom;
	private bool hitWall;
	public LayerMask whatIsWall;

	private float originalScale;
	private Vector3 originalPosition;
	
	private float sineWaveTime;

	private int direction = 1;

	void Awake()
	{
		originalPosition = transform.position;
		sineWaveTime = 0f;
	}

	// Use this for initialization
	void Start () {
		direction = 1;
		originalScale = transform.localScale.x;
		// Turns off collisions between objects that are both on layer 10, for the whole physics
		// setup, not only for this enemy.
		Physics2D.IgnoreLayerCollision(10,10);
	}

	void OnApplicationPause()
	{
		// Whenever the application's pause state changes, the flyer goes back to where it woke and
		// the bob starts over.
		transform.position = originalPosition;
		sineWaveTime = 0f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// This is an offset added on each step, not an absolute height: Sin(t*7)/7 lies between
		// about -0.14 and 0.14, and it is 0 at t=0.
		float bobStep = Mathf.Sin(sineWaveTime * 7) / 7;
		
		goalPosition = new Vector2( transform.position.x, transform.position.y + bobStep );
		transform.position = goalPosition;
		
		sineWaveTime += Time.deltaTime;
		
		hitWall = Physics2D.OverlapArea(wallCheckTop.position, wallCheckBottom.position, whatIsWall);
		// While the check area stays inside a wall, direction flips again on every physics step.
		if( hitWall )
		{
			Flip();
		}
		transform.position = new Vector3( transform.position.x + Time.deltaTime * speed.x * direction, transform.position.y + Time.deltaTime * speed.y * direction,  transform.position.z );
	}

	void Flip()
	{
		direction = -direction;
		
		// Only x is mirrored, but y and z are also set to the starting x scale.
		if( transform.localScale.x > 0 ) transform.localScale = new Vector3( -originalScale, originalScale,  originalScale );
		else transform.localScale = new Vector3( originalScale, originalScale, originalScale );
	}
}
