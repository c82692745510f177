/*
 * Controls screen that fades in, then fades out and loads "MainMenu" on any key or after 5
 * seconds. The fadingout flag keeps the coroutine from starting more than once.
 */
using UnityEngine;
using System.Collections;

public class ControlsScene : MonoBehaviour {

	
	public GameObject FadeIn;
	public GameObject FadeOut;
	
	private bool fadingout = false;
	
	// Use this for initialization
	void Start () {
		// The fade-in copy is destroyed after its half-second fade.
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
			
			if( Time.timeSinceLevelLoad > 5.0f )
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
