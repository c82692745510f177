/*
 * Runs the main menu. Up and down move a highlight through menuItems, the selected item pulses in
 * size, and Jump plays a click and fades to the chosen scene or quits. It finds music left from
 * earlier scenes or creates a new music object. Only a newly created one has the menu track set
 * and started, so music from a previous scene keeps playing.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
    public GameObject[] menuItems;
    /// <summary>
    /// The item order is fixed by FadeOut: 0 is Story, 1 is Unlocks, 2 is Options and 3 is Quit.
    /// Any other index also quits.
    /// </summary>
    public int menuItemIndex;
    /// <summary>
    /// Seconds since the last highlight move. A held stick moves at most once every 0.3 s.
    /// </summary>
    public float currentButtonTime;

    public GameObject fadeIn;
    public GameObject fadeOut;
    public GameObject musicObject;
    private GameObject cloneMusicObject;

    public AudioClip menuSoundtrack;

	public AudioClip selectPressClip;
	private AudioSource selectPressSource;
    private Vector3 goalScale;
    private float scaleRatio;

    private Color menuSelectedColour;
    private bool fadingout = false;
	// Use this for initialization
	void Start () {
        menuSelectedColour = new Color(0.522f, 0.145f, 0.145f);
        menuItemIndex = 0;
        currentButtonTime = 0f;
        menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
        // The time scale is reset to 1, because a level may have left it at 0.999 during its exit
        // fade.
        Time.timeScale = 1;


        Destroy(Instantiate(fadeIn), 0.5f);

		float vol = UserData.Instance().sfxVolume;
		selectPressSource = AddAudio(selectPressClip, vol, false, false);

        scaleRatio = 0.9f;
        Screen.showCursor = false;

        bool startMusicNow = false;
        cloneMusicObject = GameObject.Find("MusicObject");

        if (cloneMusicObject == null)
        {
            cloneMusicObject = GameObject.Find("MusicObject(Clone)");
            if (cloneMusicObject == null)
            {
                cloneMusicObject = (GameObject)Instantiate(musicObject, Vector2.zero, Quaternion.identity);
                startMusicNow = true;
            }
        }
        
        AudioSource musicSource = null;
        if (cloneMusicObject && startMusicNow)
        {
            musicSource = cloneMusicObject.GetComponent<AudioSource>();
            musicSource.clip = menuSoundtrack;
            musicSource.Play();
            
        }
        
        
       
	}
	
	// Update is called once per frame
	void Update () {

        

        // The factor is 0.9 raised to sin(5t), which swings between 0.9 and about 1.11.
        float goalScaleFactor = Mathf.Pow(scaleRatio, Mathf.Sin(Time.realtimeSinceStartup*5f));
        for(int i = 0; i < 3; i++)
        {
            goalScale[i] = goalScaleFactor;
        }
        menuItems[menuItemIndex].transform.localScale = goalScale;
	    
        
        if (Input.GetAxis("Vertical") > 0.5){
            

            if (currentButtonTime > 0.3f){
                //reset previous item
                
                menuItems[menuItemIndex].renderer.material.color = Color.white;
                menuItems[menuItemIndex].transform.localScale = new Vector3(1f, 1f, 1f);
                //update the index
                menuItemIndex--;
                // Moving up from the first item wraps to the last. For example, with four items,
                // -1 becomes 3.
                if (menuItemIndex < 0)
                {
			        menuItemIndex += menuItems.Length;
                }
		        //highlight the current Item
                menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
                currentButtonTime = 0f;
            }
            
        }
        if (Input.GetAxis("Vertical") < -0.5){
            if (currentButtonTime > 0.3f){
                //reset previous item
                menuItems[menuItemIndex].renderer.materials[0].color = Color.white;
                menuItems[menuItemIndex].transform.localScale = new Vector3(1f, 1f, 1f);
                //update the index
                menuItemIndex++;
			    // Moving down from the last item wraps to 0. For example, with four items, 4 % 4
			    // is 0.
			    menuItemIndex = menuItemIndex % menuItems .Length;
		        //highlight the current Item
			    menuItems[menuItemIndex].renderer.materials[0].color = menuSelectedColour;
                currentButtonTime = 0f;
            }
        }
        // fadingout is set at the start of FadeOut, before its first yield, so a second press in
        // the same fade does nothing.
        if (Input.GetButtonDown("Jump") && !fadingout)
        {
			selectPressSource.Play();
            StartCoroutine("FadeOut");
        }
        currentButtonTime += Time.deltaTime;
	}

    /// <summary>
    /// Scene changes wait 0.5 s for the fade. Quitting waits 1 s.
    /// </summary>
    IEnumerator FadeOut()
    {
        fadingout = true;
        Instantiate(fadeOut);
        switch (menuItemIndex)
        {
            //Story
            case 0:
                yield return new WaitForSeconds(0.5f);
                Application.LoadLevel("DifficultySelect");
                break;
            //Unlocks
            case 1:
                yield return new WaitForSeconds(0.5f);
                Application.LoadLevel("Unlocks");
                break;
            // Options
            case 2:
                yield return new WaitForSeconds(0.5f);
                Application.LoadLevel("Options");
                break;
            // Quit
            case 3:
                yield return new WaitForSeconds(1f);
                Application.Quit();
                break;
            default:
                yield return new WaitForSeconds(1f);
                Application.Quit();
                break;
            
           
        }
    }


	/// <summary>
	/// Unlike the other helpers of this name, volume comes second here, which matches how Start
	/// passes it.
	/// </summary>
	private AudioSource AddAudio(AudioClip clip, float vol=1f, bool loop = false, bool playAwake = false) {
		AudioSource newAudio = (AudioSource) gameObject.AddComponent("AudioSource");
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
		
	}

}
