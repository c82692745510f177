using UnityEngine;

public class HeadChamp : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Only appears once the player's best collected count reaches 45.
        if (UserData.Instance().GetBestCollectedItems() < 45) {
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


}
