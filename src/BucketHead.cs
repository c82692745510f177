/*
 * Head power, available only once the best collected-item count reaches 20. Worn on the player, it
 * sends AddHitPoint whenever the head touches an Enemy-tagged object or anything on layer 10,
 * through either a trigger or a solid collision.
 */
using UnityEngine;
using System.Collections;

public class BucketHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 20 )
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void AddPowerUp()
	{

	}
	
	void RemovePowerUp()
	{

	}

	void OnTriggerEnter2D( Collider2D collider )
	{

		if( collider.gameObject.CompareTag("Enemy") || collider.gameObject.layer == 10 )
		{
			if( transform.parent.parent.name == "Player" )
			{
				transform.parent.parent.gameObject.SendMessage("AddHitPoint");
			}
		}
	}
	
	void OnCollisionEnter2D( Collision2D collision )
	{
		if( collision.gameObject.CompareTag("Enemy") || collision.gameObject.layer == 10 )
		{
			if( transform.parent.parent.name == "Player" )
			{
				transform.parent.parent.gameObject.SendMessage("AddHitPoint");
			}
		}
	}
}
