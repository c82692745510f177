/*
 * Each frame, points the eyeball-pupil child at the player as a local offset of fixed length: 0.2,
 * or 0.14 for medEye and 0.09 for smallEye. The pupil is centred once the player is gone.
 */
using UnityEngine;
using System.Collections;

public class FollowingEyeball : MonoBehaviour {

	Transform playerTransform;
	Vector2 playerDirection;
	GameObject eyeballPupil;

	float factor = 0.2f;
	
	// Use this for initialization
	void Start () {
		playerTransform = GameObject.Find( "Player" ).transform;
		eyeballPupil = transform.Find("eyeball-pupil").gameObject;
		
		if( this.gameObject.name == "medEye" ) factor = 0.14f;
		else if( this.gameObject.name == "smallEye" ) factor = 0.09f;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Unity's object test is false once the player object has been destroyed, and the pupil
		// then resets.
		if( playerTransform )
		{
			playerDirection = playerTransform.position - transform.position;
			playerDirection = playerDirection.normalized * factor;

			// A negative x scale on this object or its parent mirrors local space, so the x offset
			// is negated.
			if( transform.localScale.x < 0 || transform.parent.localScale.x < 0 )
				playerDirection = new Vector2(playerDirection.x * -1, playerDirection.y );


			eyeballPupil.transform.localPosition = playerDirection;
		}
		else
		{
			eyeballPupil.transform.localPosition = new Vector3( 0, 0, 0 );
		}
	}
}
