/*
 * Shows a screen that fades in, then fades out and loads the "controls" scene after any key press
 * or once eight seconds have passed since the scene loaded.
 */
using UnityEngine;
using System.Collections;

public class ThanksScreen : MonoBehaviour {

    public GameObject FadeIn;
    public GameObject FadeOut;
    private bool fadingout;

	// Use this for initialization
	void Start () {
        Destroy(Instantiate(FadeIn), 0.5f);
	}

    // Update is called once per frame
    void Update()
    {
        if (!fadingout)
        {
            if (Input.anyKey)
            {
                CancelInvoke();
                StartCoroutine("StartFadeOut");
            }

            if (Time.timeSinceLevelLoad > 8f)
            {
                StartCoroutine("StartFadeOut");
            }
        }
    }

    IEnumerator StartFadeOut()
    {
        // Set before the half-second wait so that Update stops starting more fade-out coroutines
        // while the scene change is pending.
        fadingout = true;
        Instantiate(FadeOut);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("controls");
    }
}
