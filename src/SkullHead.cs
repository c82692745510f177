using UnityEngine;

public class SkullHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Below a best score of 50 the parent is hidden, taking this head with it.
		if (UserData.Instance().GetBestCollectedItems() < 50) {
			transform.parent.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void AddPowerUp () {
			 
	}

	private void RemovePowerUp () {

	}

}
