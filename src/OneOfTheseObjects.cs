using UnityEngine;

/// <summary>
/// Makes ObjectList.Length-1 random destroy picks; an empty or one-item list makes none.
/// </summary>
public class OneOfTheseObjects : MonoBehaviour {

	public GameObject[] ObjectList; // SET THIS BEFORE RUNNING GAME
	// Use this for initialization
	void Start () {
		for(int i = 0; i < (ObjectList.Length-1); i++)
		{
			Destroy(ObjectList[Random.Range(0,ObjectList.Length)]);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
