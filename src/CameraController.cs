/*
 * Camera follower that eases toward the player, then clamps to its limits with a fixed z of -10.
 * The orthographic size, scale and limits all ease toward target values every step, so changing
 * orthoSize, cameraLocalScale or the new limits pans or zooms smoothly.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

	public Transform playerPosition;
	
	public Vector2 verticalLimit = new Vector2( 3, 185 );
	public Vector2 horizontalLimit = new Vector2( -9, 9 );
	public float orthoSize = 9;
	
	public Vector3 cameraLocalScale;
	
	public Vector2 newVerticalLimit;
	public Vector2 newHorizontalLimit;

	// Use this for initialization
	void Start () {
		camera.orthographicSize = orthoSize;
		cameraLocalScale = new Vector3(1,1,1);
		// Start copies the limits into their targets, so nothing drifts until something changes a
		// target.
		newVerticalLimit = verticalLimit;
		newHorizontalLimit = horizontalLimit;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if( playerPosition )
		{
			// Covers 7 × deltaTime of the remaining distance each step; with a delta of 0.02, that
			// is 14 percent.
			transform.position = Vector3.Lerp( transform.position, playerPosition.position, Time.deltaTime * 7);
			transform.position = new Vector3( Mathf.Clamp( transform.position.x, horizontalLimit[0], horizontalLimit[1] ), Mathf.Clamp( transform.position.y, verticalLimit[0], verticalLimit[1]), -10 );
		}
		
		
		camera.orthographicSize = Mathf.Lerp( camera.orthographicSize, orthoSize, Time.deltaTime * 5 );
		
		transform.localScale = Vector3.Lerp(transform.localScale, cameraLocalScale, Time.deltaTime * 5 );
		
		verticalLimit = Vector2.Lerp( verticalLimit, newVerticalLimit, Time.deltaTime * 5 );
		horizontalLimit = Vector2.Lerp( horizontalLimit, newHorizontalLimit, Time.deltaTime * 5 );
	}
}
