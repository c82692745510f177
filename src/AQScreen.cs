/*
 * Splash screen that fades in, then fades out and loads "Thanks" on any key or after 8 seconds of
 * level time. The fadingout flag, set at the start of the coroutine, stops Update from starting it
 * again.
 */
using UnityEngine;
using System.Collections;

public class AQScreen : MonoBehaviour {

	public GameObject FadeIn;
	public GameObject FadeOut;
	
	private bool fadingout = false;
	
	// Use this for initialization
	void Start () {
		// The fade-in copy is removed once its half-second fade is over.
		Destroy(Instantiate(FadeIn), 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( ! fadingout )
		{
			if( Input.anyKey )
			{
				CancelInvoke();
				StartCoroutine("StartFadeOut");
			}
			
			if( Time.timeSinceLevelLoad > 8.0f )
				StartCoroutine("StartFadeOut");
		}
	}
	
	System.Collections.IEnumerator StartFadeOut()
	{
		fadingout = true;
		// The load waits for the half-second fade-out to play first.
		Instantiate(FadeOut);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Thanks");
	}
}
