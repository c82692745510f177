/*
 * Cycles a child named Drip: closed for interval seconds, then open for 2 seconds, repeating.
 * While open the drip's y scale grows 5 per second up to 1; while closed it shrinks 10 per second
 * to 0, and any overshoot is snapped back on the next frame.
 */
using UnityEngine;

public class SnotDripper : MonoBehaviour {

	public float interval = 3.0f;
	public float offset;
	GameObject dripChild;
	float timeElapsed;
	bool mouthOpen;

	// Use this for initialization
	void Start () {
		dripChild = transform.FindChild("Drip").gameObject;

		// Starting below zero delays the first opening: interval 3 with offset 1 opens after 4
		// seconds.
		timeElapsed = -offset;
	}
	
	// Update is called once per frame
	void Update () {
		if (mouthOpen) {
				if (dripChild.transform.localScale.y < 1) {
						dripChild.transform.localScale = new Vector2 (1f, dripChild.transform.localScale.y + (Time.deltaTime * 5.0f));
				} else if (dripChild.transform.localScale.y > 1) {
						dripChild.transform.localScale = new Vector2 (1f, 1);
				}
		} else {
				if (dripChild.transform.localScale.y > 0) {
						dripChild.transform.localScale = new Vector2 (1, dripChild.transform.localScale.y - (Time.deltaTime * 10.0f));
				} else if (dripChild.transform.localScale.y < 0) {
						dripChild.transform.localScale = new Vector2 (1, 0);
				}
		}

		if (timeElapsed > interval && !mouthOpen) {
				timeElapsed = 0;
				mouthOpen = !mouthOpen;
		}

		if (timeElapsed > 2f && mouthOpen) {
			timeElapsed = 0;
			mouthOpen = !mouthOpen;
		}

		timeElapsed += Time.deltaTime;
	}
}
