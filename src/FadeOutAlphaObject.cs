/*
 * Fades a sprite's alpha from its starting value down to 0 over duration seconds of real time,
 * while its scale grows at the same rate. The object is destroyed after duration seconds.
 */
using UnityEngine;
using System.Collections;

public class FadeOutAlphaObject : MonoBehaviour {
	
	public float duration;
	private float currentAlpha;
	private float delta;
	private SpriteRenderer spriteRend;
	private float lastFrameTime;
	private float pauseStartTime;
	
	// Use this for initialization
	void Start () {

		Destroy( this.gameObject, duration );

		spriteRend = this.gameObject.GetComponent<SpriteRenderer>();
		currentAlpha = spriteRend.color.a;
		
		// This value is negative. From alpha 1 with duration 0.5 it is -2, so subtracting it in
		// Update grows each scale axis by 2 per second.
		delta = (0 - currentAlpha) / duration;
		
		pauseStartTime = Time.realtimeSinceStartup;
		lastFrameTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.localScale = new Vector3( transform.localScale.x - delta * lastFrameTime, transform.localScale.y - delta * lastFrameTime,  transform.localScale.z - delta * lastFrameTime );
		
		if( currentAlpha > 0f )
		{
			currentAlpha = currentAlpha + delta * lastFrameTime;
			spriteRend.color = new Color( 1f, 1f, 1f, currentAlpha );
		}
		else
		{
			// Once alpha reaches 0 or below, it is held at 0 instead of going negative.
			spriteRend.color = new Color( 1f, 1f, 1f, 0f );
		}
		
		lastFrameTime = Time.realtimeSinceStartup - pauseStartTime;
		pauseStartTime = Time.realtimeSinceStartup;
	}
}
