using UnityEngine;

/// <summary>
/// Start and Update are empty; the component adds no behaviour.
/// </summary>
public class SortingLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
