/*
 * Opens and closes a mouth on a timer, growing a tongue child out to full width while the mouth is
 * open and shrinking it back while closed. The mouth stays shut for interval seconds, then open
 * for two seconds; offset delays the first opening by starting the elapsed time below zero.
 */
using UnityEngine;

public class Tonguey : MonoBehaviour {

    public float offset;
    public float interval = 3f;
    private GameObject tongueChild;
    private bool mouthOpen;
    private float timeElapsed;
    private Animator anim;

    // Use this for initialization
    void Start () {
        tongueChild = transform.FindChild("tongue").gameObject;
        tongueChild.SetActive(false);
        mouthOpen = false;

        anim = GetComponent<Animator>();
        anim.SetBool("MouthOpen", mouthOpen);

        timeElapsed = -offset;
    }
	
	// Update is called once per frame
	void Update () {
        // Animation control
        if(mouthOpen) {
            tongueChild.SetActive(true);
            // The tongue grows ten units of width per second, so it reaches full width in about a
            // tenth of a second; any overshoot past 1 is clamped on the next frame.
            if(tongueChild.transform.localScale.x < 1f) { tongueChild.transform.localScale = new Vector2(tongueChild.transform.localScale.x + (Time.deltaTime * 10), 1f); }
            else if(tongueChild.transform.localScale.x > 1f) { tongueChild.transform.localScale = new Vector2(1f, 1f); }

            anim.SetBool("MouthOpen", mouthOpen);
        } else {
            if(tongueChild.transform.localScale.x > 0f) { tongueChild.transform.localScale = new Vector2(tongueChild.transform.localScale.x - (Time.deltaTime * 10), 1f); }
            else if (tongueChild.transform.localScale.x < 0f) { tongueChild.transform.localScale = new Vector2(0f, 1f); }

            // The clamp above lands the scale exactly on zero, so the tongue is hidden and the
            // animator is told the mouth is closed only after the tongue has fully retracted.
            if (tongueChild.transform.localScale.x == 0f) {
                tongueChild.SetActive(false);
                anim.SetBool("MouthOpen", mouthOpen);
            }
        }

        // Timer control
        if(timeElapsed > interval && mouthOpen == false) {
            timeElapsed = 0;
            mouthOpen = !mouthOpen;
        } else if(timeElapsed > 2f && mouthOpen == true) {
            timeElapsed = 0;
            mouthOpen = !mouthOpen;
        }

        timeElapsed += Time.deltaTime;
	}
}
