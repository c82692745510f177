/*
 * Head power that, once worn, stops the player from sliding down walls. Start disables the head
 * unless the best collected-item count is at least 30. Each physics step checks whether the head's
 * grandparent is the object named "Player".
 */
using UnityEngine;
using System.Collections;

public class BiterHead : MonoBehaviour {

	public DistanceJoint2D joint;


	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 30 )
		{
			gameObject.SetActive(false);
		}
	}
	
	void AddPowerUp()
	{

	}
	
	void RemovePowerUp()
	{

	}
	
	void FixedUpdate()
	{
		
		if( transform.parent.parent.name == "Player" )
		{
			if( transform.parent.parent.GetComponent<PlayerController>().wallSlide )
			{				
				// While wall sliding and moving down, gravity is removed and the vertical speed
				// zeroed, so the player holds still on the wall. Otherwise gravity scale returns
				// to 1.
				if( transform.parent.parent.GetComponent<Rigidbody2D>().velocity.y < 0 )
				{
					transform.parent.parent.GetComponent<Rigidbody2D>().gravityScale = 0;
					transform.parent.parent.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.parent.parent.GetComponent<Rigidbody2D>().velocity.x, 0) ;
				}
			}
			else
			{
				transform.parent.parent.GetComponent<Rigidbody2D>().gravityScale = 1;
			}
		}
	}
}
