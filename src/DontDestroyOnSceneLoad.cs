using UnityEngine;
using System.Collections;

public class DontDestroyOnSceneLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad( gameObject );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
