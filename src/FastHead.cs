/*
 * A head unlocked once the best eyeball count reaches 10. Two levels below the object named
 * Player, adding it raises PlayerController's originalMaxSpeed to 15 and removing it sets 12.
 */
using UnityEngine;
using System.Collections;

public class FastHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 10 )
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
			transform.parent.parent.gameObject.GetComponent<PlayerController>().originalMaxSpeed = 15f;
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.gameObject.GetComponent<PlayerController>().originalMaxSpeed = 12f;
		}
	}
}
