using UnityEngine;

public class HeadList : MonoBehaviour {
    GameObject[] headList;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
