/*
 * Level exit. Entry by the object named "Player" arms the door and shows an exit sign, which is
 * created once as a child 2 units above and then reused. Pushing Vertical past 0.9 while armed
 * sends LevelCompleted with nextLevel to the object named "MainCamera", which carries
 * GameController. Leaving the trigger disarms the door and hides the sign.
 */
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {

	public string nextLevel;
	public GameObject advance;
	public GameObject fadeOut;
	
	private GameObject exitSign;

	public GameObject gameController;
	
	private bool canAdvanceToNextLevel;
	
	// Use this for initialization
	void Start () {
		canAdvanceToNextLevel = false;
		gameController = GameObject.Find( "MainCamera" );
	}
	
	// Update is called once per frame
	void Update () {
		if( canAdvanceToNextLevel && Input.GetAxis("Vertical") > 0.9f ) 
		{
			gameController.SendMessage( "LevelCompleted", nextLevel);
			// Disarming right after sending means each entry can complete the level only once.
			exitSign.SetActive(false);
			canAdvanceToNextLevel = false;
		}
	}
	
	void OnTriggerEnter2D( Collider2D collider )
	{
		// Only the object named "Player" arms the door, and it disarms it on exit.
		if( collider.gameObject.name != "Player" )
			return;
		canAdvanceToNextLevel = true;
		
		if( ! exitSign )
		{
			exitSign = (GameObject) Instantiate( advance );
			exitSign.transform.parent = gameObject.transform;
			exitSign.transform.localPosition = new Vector2( 0, 2 );
		}
		else
		{
			if( ! exitSign.activeSelf )
			{
				exitSign.SetActive(true);
			}
		}
	}
	
	void OnTriggerExit2D( Collider2D collider )
	{
		if( collider.gameObject.name == "Player" )
		{
			canAdvanceToNextLevel = false;
			exitSign.SetActive(false);
		}
	}
}
