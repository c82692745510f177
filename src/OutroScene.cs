/*
 * Fades the outro in, then fades out and loads MainMenu on any key or once sceneLength seconds
 * have passed.
 */
using UnityEngine;
using System.Collections;

public class OutroScene : MonoBehaviour {

	public GameObject FadeIn;
	public GameObject FadeOut;

	public float sceneLength = 5.0f;
	private bool fadingout = false;

	// Use this for initialization
	void Start () {
		Destroy(Instantiate(FadeIn), 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		// fadingout makes the fade start once even though both conditions keep holding.
		if (!fadingout) {
			if (Input.anyKey) {
				StartCoroutine("StartFadeOut");
			}
			if (Time.timeSinceLevelLoad > sceneLength) {
				StartCoroutine("StartFadeOut");
			}
		}
	}

	IEnumerator StartFadeOut () {
		fadingout = true;
		Instantiate(FadeOut);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
}
