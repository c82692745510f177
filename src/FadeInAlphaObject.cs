/*
 * Grows a sprite from scale 0.1 toward 1 and fades its alpha from 0 up to 0.5. Each step is timed
 * with real time, so it keeps running when Time.timeScale is 0. The object destroys itself after
 * 20 seconds.
 */
using UnityEngine;
using System.Collections;

public class FadeInAlphaObject : MonoBehaviour {
	
	public float duration;
	private float currentAlpha;
	private float delta;
	private SpriteRenderer spriteRend;
	private float lastFrameTime;
	private float pauseStartTime;
	
	// Use this for initialization
	void Start () {
		
		Destroy( this.gameObject, 20.0f );
		
		spriteRend = this.gameObject.GetComponent<SpriteRenderer>();
		currentAlpha = 0;
		
		// Rate per second shared by scale and alpha: with duration 2 delta is 0.5, so scale goes
		// from 0.1 to 1 in 1.8 s and alpha reaches 0.5 in 1 s.
		delta = (1 - currentAlpha) / duration;
		
		transform.localScale = new Vector3( 0.1f, 0.1f, 0.1f );
		
		pauseStartTime = Time.realtimeSinceStartup;
		// It starts at zero, so the first Update changes nothing. After that it holds the real
		// seconds since the previous frame.
		lastFrameTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if( transform.localScale.x < 1f )
			transform.localScale = new Vector3( transform.localScale.x + delta * lastFrameTime, transform.localScale.y + delta * lastFrameTime,  transform.localScale.z + delta * lastFrameTime );
		
		if( currentAlpha < 0.5f )
		{
			currentAlpha = currentAlpha + delta * lastFrameTime;
			spriteRend.color = new Color( 1,1,1, currentAlpha );
		}
		else
		{
			spriteRend.color = new Color( 1,1,1, 0.5f );
		}
		
		lastFrameTime = Time.realtimeSinceStartup - pauseStartTime;
		pauseStartTime = Time.realtimeSinceStartup;
	}
}
