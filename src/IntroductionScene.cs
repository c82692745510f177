/*
 * Shows an intro scene, then fades to Level00 after any key or after sceneLength seconds. The
 * coroutine sets fadingout before its first yield, so only one fade starts.
 */
using UnityEngine;
using System.Collections;

public class IntroductionScene : MonoBehaviour {

    public GameObject FadeIn;
    public GameObject FadeOut;
    public float sceneLength = 5f;
    private bool fadingout;
	// Use this for initialization
	void Start () {
        Destroy(Instantiate(FadeIn), 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	    if (!fadingout)
        {
            if (Input.anyKey)
            {
                StartCoroutine("StartFadeOut");
            }

            if (Time.timeSinceLevelLoad > sceneLength)
            {
                StartCoroutine("StartFadeOut");
            }
        }

	}

    IEnumerator StartFadeOut()
    {
        fadingout = true;
        Instantiate(FadeOut);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Level00");
    }
}
