using UnityEngine;

public class SmoothChildMovement : MonoBehaviour {

	private PlayerController theParent;

	// Use this for initialization
	void Start () {
		theParent = transform.parent.GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// The local offset is added in world space, ignoring the parent's flipped scale and any
		// rotation.
		transform.position = theParent.transform.position + transform.localPosition;
	}
}
