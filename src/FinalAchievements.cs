using UnityEngine;
using System.Collections;

public class FinalAchievements : MonoBehaviour {
	
	int numberOfLivesLeft;
	int difficultyLevel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
