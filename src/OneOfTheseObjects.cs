using UnityEngine;

/// <summary>
/// Keeps exactly one of ObjectList, picked at random, and destroys the others.
/// </summary>
public class OneOfTheseObjects : MonoBehaviour {

	public GameObject[] ObjectList; // SET THIS BEFORE RUNNING GAME
	// Use this for initialization
	void Start () {
		int keep = Random.Range(0,ObjectList.Length);
		for(int i = 0; i < ObjectList.Length; i++)
		{
			if( i != keep )
				Destroy(ObjectList[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
