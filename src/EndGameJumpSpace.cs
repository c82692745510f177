/*
 * On any 2D collision or trigger entry, spawns the fadeOut prefab, waits about half a second of
 * scaled time, sets the time scale back to 1 and loads the Outro scene.
 */
using UnityEngine;
using System.Collections;

public class EndGameJumpSpace : MonoBehaviour {

	public GameObject fadeOut;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter2D( Collision2D col )
	{
		StartCoroutine("FadeOut");
	}

	void OnTriggerEnter2D( Collider2D col )
	{
		StartCoroutine("FadeOut");
	}

	System.Collections.IEnumerator FadeOut()
	{
		Instantiate( fadeOut );
		Time.timeScale = 0.999f;
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1.0f;
		Application.LoadLevel("Outro");
	}
}
