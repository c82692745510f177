/*
 * Head power, available once the best collected-item count reaches 5. AddPowerUp raises the
 * player's maximum hit points and adds one hit point. RemovePowerUp removes one hit point. Both
 * act only when the grandparent is "Player".
 */
using UnityEngine;
using System.Collections;

public class ButtHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 5 )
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
			transform.parent.parent.gameObject.SendMessage("IncreaseMaxHitPoints");
			transform.parent.parent.gameObject.SendMessage("AddHitPoint");
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.gameObject.SendMessage("RemoveHitPoint");
		}
	}
}
