/*
 * Runs the difficulty menu. Each item has a matching action string in MenuAction, at the same
 * index. Jump saves the chosen difficulty and destroys the music object tagged "Music". After the
 * fade it loads the Intro scene. Navigation, pulse and repeat delay work as in the main menu.
 */
using UnityEngine;
using System.Collections;

public class MenuSystem : MonoBehaviour {
    public GameObject[] menuItems;
    /// <summary>
    /// This must be at least as long as menuItems, because FadeOut looks up the action by the
    /// highlighted index.
    /// </summary>
    public string[] MenuAction;
    public int menuItemIndex;
    public float currentButtonTime;

    public GameObject fadeIn;
    public GameObject fadeOut;

    private GameObject musicObject;

	public AudioClip selectPressClip;
	private AudioSource selectPressSource;
    private Vector3 goalScale;
    private float scaleRatio;

    private Color menuSelectedColour;
    private bool fadingout = false;
	// Use this for initialization
	void Start () {
        // The saved data is loaded first, so that the later save keeps the other stored values
        // along with the new difficulty.
        UserData.Instance().LoadCurrentGameData();

        menuSelectedColour = new Color(0.522f, 0.145f, 0.145f);
        menuItemIndex = 0;
        currentButtonTime = 0f;
        menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
        // The time scale is reset to 1, because the previous scene may have left it slowed during
        // a fade.
        Time.timeScale = 1;


        Destroy(Instantiate(fadeIn), 0.5f);

		selectPressSource = AddAudio(selectPressClip);
		selectPressSource.volume = UserData.Instance().sfxVolume;

        scaleRatio = 0.9f;
        Screen.showCursor = false;
        musicObject = GameObject.FindGameObjectWithTag("Music");
    }
	
	// Update is called once per frame
	void Update () {

        

        float goalScaleFactor = Mathf.Pow(scaleRatio, Mathf.Sin(Time.realtimeSinceStartup*5f));
        for(int i = 0; i < 3; i++)
        {
            goalScale[i] = goalScaleFactor;
        }
        menuItems[menuItemIndex].transform.localScale = goalScale;
	    
        
        if (Input.GetAxis("Vertical") > 0.5){
            

            // This uses a 0.3 s repeat delay measured in scaled time, which runs normally once the
            // scale has been reset to 1.
            if (currentButtonTime > 0.3f){
                //reset previous item
                
                menuItems[menuItemIndex].renderer.material.color = Color.white;
                menuItems[menuItemIndex].transform.localScale = new Vector3(1f, 1f, 1f);
                //update the index
                menuItemIndex--;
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
			    // The remainder wraps moving down past the last item back to item 0.
			    menuItemIndex = menuItemIndex % menuItems .Length;
		        //highlight the current Item
			    menuItems[menuItemIndex].renderer.materials[0].color = menuSelectedColour;
                currentButtonTime = 0f;
            }
        }
        if (Input.GetButtonDown("Jump") && !fadingout)
        {
			selectPressSource.Play();
            StartCoroutine("FadeOut");
        }
        currentButtonTime += Time.deltaTime;
	}

    IEnumerator FadeOut()
    {
        fadingout = true;
        Instantiate(fadeOut);
        // The chosen strings map to the values 0, 3, 6 and 10, from hardest to easiest. Any other
        // string calls Application.Quit.
        switch (MenuAction[menuItemIndex])
        {
            //Difficulty Levels
            case "Hardcore":
                UserData.Instance().SetDifficultyLevel(0);
                break;
            case "Hard":
                UserData.Instance().SetDifficultyLevel(3);
                break;
            case "Normal":
                UserData.Instance().SetDifficultyLevel(6);
                break;
            case "Easy":
                UserData.Instance().SetDifficultyLevel(10);
                break;
			default:
				Application.Quit();
			break;



        }
        UserData.Instance().SaveCurrentGameData();
        yield return new WaitForSeconds(0.5f);
        // The music is destroyed before the scene loads, so the menu music does not carry on into
        // the intro.
        Destroy(musicObject);
        Application.LoadLevel("Intro");
    }


    private AudioSource AddAudio(AudioClip clip, bool loop = false, bool playAwake = false, float vol = 1f)
    {
        AudioSource newAudio = (AudioSource) gameObject.AddComponent("AudioSource");
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;

    }

}
