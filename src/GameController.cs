/*
 * Runs one playable level: it keeps the level timer, the pause menu, the retry and final game-over
 * screens, and the level-complete screen that shows the best time. Start loads the saved data,
 * fills the displays, hides every screen and makes sure one music object is playing the right
 * track. Update turns input into pause, retry or exit. YouDied and LevelCompleted switch the state
 * flags, and the coroutines fade out and load the next scene. While it is paused the time scale is
 * 0, and during fades it is 0.999, so scaled timers can still run.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

    public GameObject overlay;
    public GameObject pauseScreen;
    public GameObject completeScreen;
    public GameObject bestTimeObj;
    public GameObject gameOverScreen;
    public GameObject fullGameOverScreen;
    /// <summary>
    /// Set after a life is lost while lives remain. From then on any key reloads the current scene.
    /// </summary>
    private bool gameOver;
	/// <summary>
	/// Set once the life count drops below zero. Any key then fades out to the main menu.
	/// </summary>
	private bool fullGameOver;
	private bool levelCompleted;
	private bool paused;
	/// <summary>
	/// Set as soon as a fade coroutine starts, so that further key presses cannot start a second
	/// fade or scene load.
	/// </summary>
	private bool fadingout;
    private string nextLevel;

    /// <summary>
    /// This is a repeat delay for the pause menu. It counts frames, not seconds, because the time
    /// scale is 0 while paused.
    /// </summary>
    private float currentButtonTime;
    //PAUSE SYSTEM
    public GameObject[] menuItems;
    private int menuItemIndex;

    // Fading Objects
    public GameObject fadeIn;
    public GameObject fadeOut;
    private Color menuSelectedColour;

    //Music
    public GameObject musicObject;
    private GameObject cloneMusicObject;

    public AudioClip SurvivalSoundtrack;
    public AudioClip SadisticSoundtrack;

    /// <summary>
    /// Scratch vector for the pulsing scale of the highlighted menu item. All three axes get the
    /// same factor.
    /// </summary>
    private Vector3 goalScale;
    private float scaleRatio;
   
    //Best time


    private float timePlayingThisLevel;
    private float bestTimeForThisLevel;
    public GameObject newRecord;
    private GameObject TimerGUI;

    //Highscores
    private bool highscoresShowing;
    public GameObject highScoresObject;
	/// <summary>
	/// The Timer, Lives and Eyeball children must exist under this object, and a "Highscores"
	/// object must be in the scene when it starts.
	/// </summary>
	void Start () {
        UserData.Instance().LoadCurrentGameData();
        highscoresShowing = false;
        timePlayingThisLevel = 0;
        bestTimeForThisLevel = UserData.Instance().GetBestTimeForCurrentLevel();
        TimerGUI =  transform.FindChild("Timer").gameObject;
        //Find Objects and toggle states
        //complete screen
        completeScreen.SetActive(true);
        // The complete screen is switched on while its best-time display is found and filled, and
        // it is hidden again with the other screens below.
        bestTimeObj = transform.FindChild("Complete/BestTime").gameObject;
        newRecord = transform.FindChild("Complete/BestTime/new-record").gameObject;
        bestTimeObj.SendMessage("UpdateNumbers", bestTimeForThisLevel);
        Debug.Log(bestTimeForThisLevel);
        //Item Counters
		transform.FindChild("Lives/Count").SendMessage("UpdateSprites");
        transform.FindChild("Eyeball/Count").SendMessage("UpdateSprites");

        //screens 
		pauseScreen.SetActive(false);
		gameOverScreen.SetActive(false);
        fullGameOverScreen.SetActive(false);
        completeScreen.SetActive(false);
        overlay.SetActive(false);
		gameOver = false;
        fullGameOver = false;
		paused = false;

        //PAUSE SYSTEM
        currentButtonTime = 0f;
        menuItemIndex = 0;
        menuSelectedColour = new Color(0.522f,0.145f,0.145f);

        //FADING SYSTEM
        Destroy(Instantiate(fadeIn), 1f);

        // An existing music object is reused, whether it was placed in the scene or cloned
        // earlier, and a new one is created only if neither is found.
        cloneMusicObject = GameObject.Find("MusicObject");

        if (cloneMusicObject == null)
        {
            cloneMusicObject = GameObject.Find("MusicObject(Clone)");
            if (cloneMusicObject == null)
            {
                cloneMusicObject = (GameObject)Instantiate(musicObject, Vector2.zero, Quaternion.identity);
            }
        }

        AudioSource musicSource = null;
        if (cloneMusicObject)
        {
            musicSource = cloneMusicObject.GetComponent<AudioSource>();
                    }

        // The track is only replaced when the current clip's name differs, so a track already
        // playing for this level is kept.
        if (Application.loadedLevelName == "Level05" && musicSource)
        {
            if (musicSource.clip.name != "POL-the-survival-long"){
                    musicSource.clip = SurvivalSoundtrack;

                }
        }
        else if (Application.loadedLevelName == "Level00")
        {

            if (musicSource && musicSource.clip.name != "POL-sadistic-game-long")
            {

                musicSource.clip = SadisticSoundtrack;

            }
        }
        // musicSource is only set when a music object exists. The menu guard further up only covers the
        // Level05 branch.
        if (!musicSource.isPlaying)
        {
            musicSource.Play();
        }
        Screen.showCursor = false;

        // The menu pulse factor is 0.9 raised to sin(5t), so it swings between 0.9 and about 1.11.
        scaleRatio = 0.9f;

        highScoresObject = GameObject.Find("Highscores");
        highScoresObject.SetActive(false);
	}

    void FixedUpdate()
    {
        // The clock runs only during live play at full time scale. The 0.999 fade scale and the 0
        // pause scale both stop it. Inside FixedUpdate, Time.deltaTime gives the fixed step, so at
        // 0.02 s fifty steps add 1 second.
        if (!gameOver && !fullGameOver && !paused && !levelCompleted && Time.timeScale == 1f)
        {
            timePlayingThisLevel += Time.deltaTime;
            TimerGUI.SendMessage("UpdateNumbers", timePlayingThisLevel);
        }
    }
	
	void Update () {

	        
	
	    // Pause toggles only during play. Opening it always highlights item 0 and resets item 1 to
	    // white at normal size.
	    if (Input.GetButtonDown("Pause") && !gameOver && !fullGameOver && !levelCompleted)
	    {
            menuItemIndex = 0;
            menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
            if (!paused)
            {
                pauseScreen.SetActive(true);
                overlay.SetActive(true);
                Time.timeScale = 0f;
                menuItemIndex = 0;
                // Index 1 is used directly, so menuItems needs at least two entries.
                menuItems[1].renderer.materials[0].color = Color.white;
                menuItems[1].transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                pauseScreen.SetActive(false);
                overlay.SetActive(false);
                Time.timeScale = 1f;

            }
            paused = !paused;
	    }
		if (paused)
	    {
            PauseMenuUpdate();
	     
	    }
        else if (levelCompleted)
        {
            overlay.SetActive(true);
            completeScreen.SetActive(true);
            CompleteLevelUpdate();
        }
	    else
	    {
            // Outside pause and level completion, the time scale is put back to 1 every frame.
            // This also restores the 0.999 that the Resume option sets.
            Time.timeScale = 1f;
	    }

        // After a single death, any key restarts the same scene.
        if (Input.anyKeyDown && gameOver)
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
        else if (Input.anyKeyDown && fullGameOver && !fadingout)
        {
            // The scale is set just below 1 so that the fade's WaitForSeconds advances, while the
            // FixedUpdate clock stays stopped.
            Time.timeScale = .999f;
            StartCoroutine("FadeOut");
        }
    }


    /// <summary>
    /// This does the same as the Pause button toggle, but sets the state from outside instead of
    /// flipping it.
    /// </summary>
    public void SetPaused(bool p)
	{
		paused = p;
        menuItemIndex = 0;
        menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
		if (paused)
		{
			pauseScreen.SetActive(true);
			overlay.SetActive(true);
			Time.timeScale = 0f;
            menuItemIndex = 0;
            menuItems[1].renderer.materials[0].color = Color.white;
            menuItems[1].transform.localScale = new Vector3(1, 1, 1);
		}
		else
		{
			pauseScreen.SetActive(false);
			overlay.SetActive(false);
			Time.timeScale = 1f;
		}
	}

    /// <summary>
    /// This is called every frame while the level is complete. The flag check keeps a second key
    /// press from restarting the fade.
    /// </summary>
    void CompleteLevelUpdate()
    {
       
        // Any key starts the fade, once.
        if (Input.anyKeyDown && levelCompleted && !fadingout)
        {
            StartCoroutine("levelCompletedScreen");
        }
        
    }

    void PauseMenuUpdate()
    {
        

        // realtimeSinceStartup is used because scaled time is frozen while paused.
        float goalScaleFactor = Mathf.Pow(scaleRatio, Mathf.Sin(Time.realtimeSinceStartup * 5f));
        for (int i = 0; i < 3; i++)
        {
            goalScale[i] = goalScaleFactor;
        }
        menuItems[menuItemIndex].transform.localScale = goalScale;


        if (Input.GetAxis("Vertical") > 0.5 || Input.GetButtonDown("Up"))
        {
            // With 0.1 added per frame, the value passes 2 after about 21 frames, so a held stick
            // moves one item about every 21 frames.
            if (currentButtonTime > 2f)
            {
                //reset previous item

                menuItems[menuItemIndex].renderer.material.color = Color.white;
                menuItems[menuItemIndex].transform.localScale = new Vector3(1f, 1f, 1f);
                //update the index
                menuItemIndex--;
                if (menuItemIndex < 0)
                {
                    // Moving up from item 0 gives -1, which wraps to the last item, for example
                    // index 1 when there are two items.
                    menuItemIndex += menuItems.Length;
                }
                //highlight the current Item
                menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
                currentButtonTime = 0f;
            }

        }
        if (Input.GetAxis("Vertical") < -0.5 || Input.GetButtonDown("Down"))
        {
            if (currentButtonTime > 2f)
            {


                //reset previous item
                menuItems[menuItemIndex].renderer.materials[0].color = Color.white;
                menuItems[menuItemIndex].transform.localScale = new Vector3(1f, 1f, 1f);
                //update the index
                menuItemIndex++;
                menuItemIndex = menuItemIndex % menuItems.Length;
                //highlight the current Item
                menuItems[menuItemIndex].renderer.materials[0].color = menuSelectedColour;
                currentButtonTime = 0f;

                

            }
        }
        if (Input.GetButtonDown("Jump") && !fadingout)
        {
            switch (menuItemIndex)
            {
                // Resume. Setting 0.999 lets Update restore full speed on the next frame, because
                // paused is now false.
                case 0:
                    pauseScreen.SetActive(false);
                    overlay.SetActive(false);
                    Time.timeScale = .999f;
                    paused = false;
                    break;

                // Quit to menu. This uses the same fade as the game-over exit.
                case 1:
                    StartCoroutine("FadeOut");
                    break;
                default:
                    break;
            }

        }
        // A fixed step per frame is used because Time.deltaTime is 0 while paused.
        currentButtonTime += .1f;
                                   
    }

	void YouDied()
	{
        UserData.Instance().DecreaseNumberOfLivesLeft();
        // Reaching zero lives still gives a retry, and only a negative count ends the game. Both
        // screens appear after 0.75 s of scaled time.
        if (UserData.Instance().GetNumberOfLivesLeft() < 0)
        {
            //End the game
            StartCoroutine(FullGameOver(0.75f));
        }
        else
        {
            StartCoroutine(GameOverWait(0.75f));
        }

	}

    IEnumerator FullGameOver(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        fullGameOver = true;
        fullGameOverScreen.SetActive(true);
        overlay.SetActive(true);
    }

    IEnumerator FadeOut()
    {
        fadingout = true;
        Instantiate(fadeOut);
        Time.timeScale = .999f;
        yield return new WaitForSeconds(0.5f);
        // The music object is destroyed so the main menu can create its own music and play the
        // menu track.
        Destroy(cloneMusicObject);
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }

    IEnumerator GameOverWait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        gameOver = true;
        gameOverScreen.SetActive(true);
        overlay.SetActive(true);
    }

    IEnumerator levelCompletedScreen()
    {
        fadingout = true;
        Instantiate(fadeOut);
        // LevelCompleted froze time at 0, and WaitForSeconds would never finish at that scale, so
        // it is raised to 0.999 first.
        Time.timeScale = .999f;
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 1;        
        Application.LoadLevel(nextLevel);
    }

    /// <summary>
    /// Stops play, saves the run time and shows the best time. nextLevel is stored for the fade
    /// that runs after a key press.
    /// </summary>
    void LevelCompleted(string lvl)
    {
        nextLevel = lvl;
        levelCompleted = true;
        Debug.Log(lvl);
        Time.timeScale = 0f;
        completeScreen.SetActive(true);
        bestTimeForThisLevel = UserData.Instance().GetBestTimeForCurrentLevel();
        UserData.Instance().SetLevelTime(timePlayingThisLevel);
        Debug.Log("A BEST:" + bestTimeForThisLevel);
        Debug.Log("A TIME:" + timePlayingThisLevel);
        // A stored best of 0 is treated as no record yet, so the first finish always counts as a
        // new record.
        if (timePlayingThisLevel < bestTimeForThisLevel || bestTimeForThisLevel == 0)
        {
            newRecord.SetActive(true);
            bestTimeForThisLevel = timePlayingThisLevel;
            Debug.Log("NEW RECORD");
        }
        else
        {
            newRecord.SetActive(false);
            Debug.Log("OLD RECORD");
        }

        UserData.Instance().SetLevelTime(timePlayingThisLevel);
        UserData.Instance().SaveCurrentGameData();
        bestTimeObj.SendMessage("UpdateNumbers", bestTimeForThisLevel);

        // Where Steam runs, the time goes to this level's leaderboard (Level00 is LEVEL_1) and the
        // scores around the player are shown.
        GameObject steamObject = GameObject.Find("SteamManager");
        if (steamObject)
        {
            // The scene name must be "Level" followed by digits. For example, "Level03" becomes
            // "03", which parses to 3.
            int levelIndex = int.Parse(Application.loadedLevelName.Substring(5));
            SteamManager steam = steamObject.GetComponent<SteamManager>();
            steam.SendLeaderBoardScore(levelIndex, timePlayingThisLevel);
            steam.GetLeaderBoardScores(levelIndex);
            highScoresObject.SetActive(true);
            highscoresShowing = true;
        }
    }
}
