/*
 * Runs the closing scene: it fades in, destroys the music object carried over from play, and after
 * sceneLength seconds or on any key press fades out and loads MainMenu.
 */
using UnityEngine;
using System.Collections;

public class EndScene : MonoBehaviour {

	public GameObject FadeIn;
	public GameObject FadeOut;
	public float sceneLength = 5.0f;
	
	private bool fadingout = false;
	
	// Use this for initialization
	void Start () {
		// The fade-in instance removes itself after 0.5 seconds, when its fade is meant to be
		// over.
		Destroy(Instantiate(FadeIn), 0.5f);
		
		GameObject musicObject = GameObject.Find("MusicObject");
		// A spawned music object carries the (Clone) suffix, so that name is tried when the plain
		// name finds nothing.
		if( musicObject == null )
			musicObject = GameObject.Find("MusicObject(Clone)");
		Destroy( musicObject );
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The coroutine sets fadingout before its first wait, so a held key or an expired timer
		// starts the fade only once.
		if( ! fadingout )
		{
			if( Input.anyKey )
				StartCoroutine("StartFadeOut");
			
			if( Time.timeSinceLevelLoad > sceneLength )
				StartCoroutine("StartFadeOut");
		}
	}
	
	System.Collections.IEnumerator StartFadeOut()
	{
		fadingout = true;
		Instantiate(FadeOut);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
}
