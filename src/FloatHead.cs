/*
 * A head unlocked at a best eyeball count of 15. Two levels below the object named Player, adding
 * it lowers that object's Rigidbody2D gravity scale to 0.65 and removing it sets 1.
 */
using UnityEngine;
using System.Collections;

public class FloatHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 15 )
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void AddPowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.transform.GetComponent<Rigidbody2D>().gravityScale = 0.65f;
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.transform.GetComponent<Rigidbody2D>().gravityScale = 1.0f;
		}
	}
}
