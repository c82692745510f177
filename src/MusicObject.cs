using UnityEngine;
using System.Collections;

public class MusicObject : MonoBehaviour {

	private AudioSource audioSrc;

	// Use this for initialization
	void Start () {
		audioSrc = GetComponent<AudioSource>();
		if( audioSrc )
			audioSrc.volume = UserData.Instance().musicVolume;
	}
	
	/// <summary>
	/// Needs the AudioSource cached in Start, so call it only after Start has run on an object that
	/// has one.
	/// </summary>
	public void UpdateVolume()
	{
		audioSrc.volume = UserData.Instance().musicVolume;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
