using UnityEngine;
using System.Collections;

public class CloudMovement : MonoBehaviour {

	private Vector2 myPosition;
	public float speed = -0.2f;
	
	// Use this for initialization
	void Start () {
		myPosition = transform.position;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		myPosition = transform.position;
		
		// Clouds wrap between x = -35 and 35 before moving. Z is forced to 0.
		if( myPosition.x < -35 ) myPosition.x = 35;
		if( myPosition.x > 35 ) myPosition.x = -35; 
		
		transform.position = new Vector3( myPosition.x + speed * Time.deltaTime, myPosition.y, 0 );
	}
}
