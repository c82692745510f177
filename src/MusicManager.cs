/*
 * Plays a random clip from sounds after each random wait of 30 to 299 whole seconds, because the
 * integer Random.Range leaves out its upper bound. The first clip is chosen in Start, but it only
 * plays after the first wait has run out. After each play the next clip and wait are picked at
 * once. For example, a wait of 120 plays about two minutes after the previous sound.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {


    public AudioClip[] sounds;
    AudioSource audioSource;
    private float randomInterval;
    private int soundIndex;

	// Use this for initialization
	void Start () {

        audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
        audioSource.loop = false;
        audioSource.playOnAwake = false;
        audioSource.volume = 1f;
        
        RandomSound();

	}
	
	// Update is called once per frame
	void Update () {
        randomInterval -= Time.deltaTime;
	    if (randomInterval <= 0){
            audioSource.Play();
            RandomSound();
            
        }
	}

    void RandomSound()
    {
        randomInterval = Random.Range(30,300);
        audioSource.clip = sounds[Random.Range(0,sounds.Length)];
    }

    private AudioSource AddAudio(AudioClip clip, bool loop = false, bool playAwake = false, float vol = 1f)
    {
        AudioSource newAudio = (AudioSource)gameObject.AddComponent("AudioSource");
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;

    }


}
