using UnityEngine;
using System;
using System.Text;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Steamworks;

class SteamManager : MonoBehaviour
{
    private int timeThisLevel = 0;
    private SteamLeaderboard_t[] leaderboardHnds;
    private LeaderboardEntry_t[] leaderboardEntries;

    public bool usedTheSkull;
    private string persona;
    private GameObject highscoresObject;

    private Callback<PersonaStateChange_t> PersonaStateChange;

    private CallResult<LeaderboardFindResult_t>[] leaderboardFoundCallback;
    private CallResult<LeaderboardScoreUploaded_t> leaderboardUploadedCallback;
    private CallResult<LeaderboardScoresDownloaded_t> LeaderboardDownloadedCallback;

    private Callback<GameOverlayActivated_t> m_GameOverlayActivated;

    // Singleton of Steamworks
    private static SteamManager s_instance;
    private static SteamManager Instance
    {
        get
        {
            return s_instance ?? new GameObject("SteamManager").AddComponent<SteamManager>();
        }
    }

    // Did Steamworks Initialize
    private bool m_bInitialized = false;
    public static bool Initialized
    {
        get
        {
            return Instance.m_bInitialized;
        }
    }

    private SteamAPIWarningMessageHook_t m_SteamAPIWarningMessageHook;
    private static void SteamAPIDebugTextHook(int nSeverity, StringBuilder pchDebugText)
    {
        Debug.LogWarning(pchDebugText);
    }

    // Awake, Called once, regardless if enabled in inspector or not.
    void Awake()
    {
        // Only one instance of SteamManager at a time!
        if (s_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;

        DontDestroyOnLoad(gameObject);

        if (!Packsize.Test())
        {
            Debug.LogError("[Steamworks.NET] Packsize Test returned false, the wrong version of Steamworks.NET is being run in this platform.", this);
        }

        if (!DllCheck.Test())
        {
            Debug.LogError("[Steamworks.NET] DllCheck Test returned false, One or more of the Steamworks binaries seems to be the wrong version.", this);
        }

        try
        {
            // If Steam is not running or the game wasn't started through Steam, SteamAPI_RestartAppIfNecessary starts the 
            // Steam client and also launches this game again if the User owns it. This can act as a rudimentary form of DRM.
            
            // Once you get a Steam AppID assigned by Valve, you need to replace AppID_t.Invalid with it and
            // remove steam_appid.txt from the game depot. eg: "(AppId_t)480" or "new AppId_t(480)".
            // See the Valve documentation for more information: https://partner.steamgames.com/doc/sdk/api#initialization_and_shutdown
            if (SteamAPI.RestartAppIfNecessary(new AppId_t(0u)))
            {
                Application.Quit();
                return;
            }
        }
        catch (System.DllNotFoundException e)
        { // We catch this exception here, as it will be the first occurence of it.
            Debug.LogError("[Steamworks.NET] Could not load [lib]steam_api.dll/so/dylib. It's likely not in the correct location. Refer to the README for more details.\n" + e, this);

            Application.Quit();
            return;
        }

        // Initializes the Steamworks API.
        // If this returns false then this indicates one of the following conditions:
        // [*] The Steam client isn't running. A running Steam client is required to provide implementations of the various Steamworks interfaces.
        // [*] The Steam client couldn't determine the App ID of game. If you're running your application from the executable or debugger directly then you must have a [code-inline]steam_appid.txt[/code-inline] in your game directory next to the executable, with your app ID in it and nothing else. Steam will look for this file in the current working directory. If you are running your executable from a different directory you may need to relocate the [code-inline]steam_appid.txt[/code-inline] file.
        // [*] Your application is not running under the same OS user context as the Steam client, such as a different user or administration access level.
        // [*] Ensure that you own a license for the App ID on the currently active Steam account. Your game must show up in your Steam library.
        // [*] Your App ID is not completely set up, i.e. in Release State: Unavailable, or it's missing default packages.
        // Valve's documentation for this is located here:
        // https://partner.steamgames.com/doc/sdk/api#initialization_and_shutdown
        m_bInitialized = SteamAPI.Init();
        if (!m_bInitialized)
        {
            Debug.LogError("[Steamworks.NET] SteamAPI_Init() failed. Refer to Valve's documentation or the comment above this line for more information.", this);
   
            return;
        }
        Debug.Log("heloo1");
        usedTheSkull = false;
    }

    // OnEnable is called after Awake
    // Used to register hooks.
    void OnEnable()
    {
        if (s_instance == null)
        {
            s_instance = this;
        }

        if (!m_bInitialized)
        {
            return;
        }

        // Set up our callback to recieve warning messages from Steam.
        // You must launch with "-debug_steamapi" in the launch args to recieve warnings.
        if (m_SteamAPIWarningMessageHook == null)
        {
            m_SteamAPIWarningMessageHook = new SteamAPIWarningMessageHook_t(SteamAPIDebugTextHook);
            SteamClient.SetWarningMessageHook(m_SteamAPIWarningMessageHook);
        }

        if (Initialized)
        {
            leaderboardFoundCallback = new CallResult<LeaderboardFindResult_t>[10];
            for (int i = 0; i < 10; i++) { leaderboardFoundCallback[i] = CallResult<LeaderboardFindResult_t>.Create(FoundLeaderboard); }

            PersonaStateChange = new Callback<PersonaStateChange_t>(OnPersonaStateChange);
            leaderboardUploadedCallback = CallResult<LeaderboardScoreUploaded_t>.Create(UploadedLeaderboard);
            LeaderboardDownloadedCallback = CallResult<LeaderboardScoresDownloaded_t>.Create(OnDownloadedLeaderboard);

            // Overlay callbacks
            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
        }
        Debug.Log("heloo2");
    }

    void Start()
    {
        leaderboardHnds = new SteamLeaderboard_t[10];
        Debug.Log("heloo3");

        //Here we set up the leaderboard
        if (m_bInitialized)
        {
            for (int i = 0; i < 10; i++)
            {
                string str = "LEVEL_" + (i + 1).ToString(); // Leaderboard name

                SteamAPICall_t findId = SteamUserStats.FindLeaderboard(str); // Look for the appropriate leaderboard
                leaderboardFoundCallback[i].Set(findId); // Wait and see whats come back
            }
        }

        highscoresObject = GameObject.Find("Highscores");
        if (highscoresObject) { highscoresObject.SetActive(false); }
    }

    private void OnGameOverlayActivated(GameOverlayActivated_t pCallback) {
        //pCallback.m_bActive is not 0 if it is activated
        if (pCallback.m_bActive > 0) {
            Debug.Log("Steam Overlay has been activated");
            //Stops clock while the overlay is opened

            Camera.main.GetComponent<GameController>().SetPaused(true);
        } else {
            Debug.Log("Steam Overlay has been closed");
        }
    }

    private void OnDestroy() {
        if (s_instance != this) {
            return;
        }

        s_instance = null;

        if (!m_bInitialized) {
            return;
        }

        SteamAPI.Shutdown();
    }

    private void OnApplicationQuit() {
        if (s_instance != this) {
            return;
        }

        s_instance = null;

        if (!m_bInitialized) {
            return;
        }

        SteamAPI.Shutdown();
    }

    // Update is called once per frame
    void Update()
    {
        if (!m_bInitialized)
            return;

        // Run Steam client callbacks
        SteamAPI.RunCallbacks();
    }

    /*          ACHIEVEMENTS             */
    public void SetAchievement(string achievementName)
    {
        if (m_bInitialized)
        {
            //check to see if they already have achivement
            bool alreadyDone = false;
            SteamUserStats.GetAchievement(achievementName, out alreadyDone); // Will retrieve the state of the achievement into alreadyDone

            Debug.Log(achievementName + " Achieved? " + alreadyDone);
            if (alreadyDone == false)
            {
                if (SteamUserStats.SetAchievement(achievementName)) // Will unlock the achievement
                {
                    SteamUserStats.StoreStats(); // This is reuqired to store the achievement back to Steam. You can batch several of these together if you wish
                    Debug.Log(achievementName + " - Stored");
                }
            }
        }
    }

    public int GetStat(string statName)
    {
        int value = 0;
        if (m_bInitialized)
        {
            if (!SteamUserStats.GetStat(statName, out value))
            {
                Debug.LogWarning("Failed to read " + statName);
            }
            else
            {
                Debug.Log(statName + " GET:" + value);
            }
        }
        return value;
    }

    public void SetStat(string statName, int value)
    {
        if (m_bInitialized)
        {
            SteamUserStats.SetStat(statName, value);

            SteamUserStats.StoreStats(); // This is reuqired to store the achievement back to Steam. You can batch several of these together if you wish

            Debug.Log(statName + " SET:" + value);

        }
    }
    /*          END     ACHIEVEMENTS             */

    public void SendLeaderBoardScore(int index, float value)
    {
        if (m_bInitialized && !usedTheSkull)
        {
            timeThisLevel = Mathf.FloorToInt(value * 1000f);
            if (leaderboardHnds[index].m_SteamLeaderboard != 0)
            {
                Debug.Log("UPLOADING");
                int[] empty = new int[1];
                SteamAPICall_t uploadCall = SteamUserStats.UploadLeaderboardScore(leaderboardHnds[index], ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, timeThisLevel, empty, 0);
                leaderboardUploadedCallback.Set(uploadCall);


            }
            else
            {
                Debug.Log("UPLOAD FAIL");
            }
        }
    }

    public void GetLeaderBoardScores(int levelNum)
    {
        if (m_bInitialized)
        {

            Debug.Log(levelNum + ":" + leaderboardHnds[levelNum]);
            if (leaderboardHnds[levelNum].m_SteamLeaderboard != 0)
            {
                SteamAPICall_t call;

                call = SteamUserStats.DownloadLeaderboardEntries(leaderboardHnds[levelNum], ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -5, 5);
                Debug.Log(levelNum + ":" + leaderboardHnds[levelNum]);

                LeaderboardDownloadedCallback.Set(call);

                Debug.Log("downloading leaders");
            }
        }
    }

    private void UploadedLeaderboard(LeaderboardScoreUploaded_t result, bool bIOFailure)
    {
        if ((result.m_bSuccess != 0) && !bIOFailure)
        {
            Debug.Log("UPLOAD_SUCCESS " + result.m_bSuccess);
        }
        else
        {
            Debug.Log("UPLOAD ERROR: " + result.m_bSuccess);
        }
        Debug.Log("Change:" + result.m_bScoreChanged + " - new Rank:" + result.m_nGlobalRankNew);
    }

    private void OnDownloadedLeaderboard(LeaderboardScoresDownloaded_t result, bool bIOFailure)
    {
        Debug.Log("DOWNLOAD_START_CALLBACK");

        if (!bIOFailure)
        {
            Debug.Log("DOWNLOAD_SUCCESS");

            leaderboardEntries = new LeaderboardEntry_t[11]; //There are currently a maximum of 11 worldwide highscores that we need to show
            string[] infoStrings = new string[3];

            int[] details = new int[1];
            int index = 0;
            for (; index < result.m_cEntryCount; index++)
            {
                SteamUserStats.GetDownloadedLeaderboardEntry(result.m_hSteamLeaderboardEntries, index, out leaderboardEntries[index], details, 0);

                CSteamID newUserId = new CSteamID(ulong.Parse(leaderboardEntries[index].m_steamIDUser.ToString()));
                if (SteamFriends.RequestUserInformation(newUserId, true))
                {
                    // The name is still being fetched, so this row shows none rather than the last row's.
                    persona = "";
                }
                else
                {
                    persona = SteamFriends.GetFriendPersonaName(newUserId);
                }
                Debug.Log(leaderboardEntries[index].m_nGlobalRank + ":" + leaderboardEntries[index].m_steamIDUser + ":" + persona + ":" + leaderboardEntries[index].m_nScore);

                //GET THE RANK-------------------------------------------
                if (newUserId == SteamUser.GetSteamID())
                {
                    infoStrings[0] += "<color=#640e0e>" + leaderboardEntries[index].m_nGlobalRank + "</color>\n\n";
                }
                else
                {
                    infoStrings[0] += leaderboardEntries[index].m_nGlobalRank + "\n\n";
                }
                //GET THE NAME--------------------------------------------------
                if (newUserId == SteamUser.GetSteamID())
                {
                    infoStrings[1] += "<color=#640e0e>" + persona + "</color>\n\n";
                }
                else
                {
                    infoStrings[1] += persona + "\n\n";
                }
                //GET THE TIME
                float seconds = leaderboardEntries[index].m_nScore / 1000; //The time score is stored as milliseconds in an int

                int minutes = Mathf.FloorToInt(seconds / 60);
                int secs = Mathf.FloorToInt(seconds % 60);
                int milli = leaderboardEntries[index].m_nScore % 1000;


                Debug.Log(leaderboardEntries[index].m_nGlobalRank + ":" + persona + ":" + minutes + "." + secs + "." + milli);
                //GET THE SCORE------------------------------------------------
                if (newUserId == SteamUser.GetSteamID())
                {
                    infoStrings[2] += "<color=#640e0e>";
                }
                if (minutes < 10) { infoStrings[2] += "0" + minutes; }
                else { infoStrings[2] += minutes; }
                if (secs < 10) { infoStrings[2] += ":0" + secs; }
                else { infoStrings[2] += ":" + secs; }
                infoStrings[2] += ":" + milli.ToString("000");

                if (newUserId == SteamUser.GetSteamID())
                {
                    infoStrings[2] += "</color>";
                }
                infoStrings[2] += "\n\n";
            }
            infoStrings[2] = (infoStrings[2] ?? "").Replace("1", " 1");
            highscoresObject = GameObject.Find("Highscores");
            highscoresObject.GetComponent<highscores>().SetHighScoreStrings(infoStrings);
        }
        else
        {
            Debug.Log("DOWNLOAD ERROR: " + result.m_cEntryCount);
        }
    }

    // Callbacks
    private void OnPersonaStateChange(PersonaStateChange_t state)
    {
        // This will get called quite a bit whenever and user in the game changes state (new persona, in a lobby, in game, online, offline,etc).
        persona = SteamFriends.GetFriendPersonaName(new CSteamID(state.m_ulSteamID));
    }

    // Run when we call SteamUserStats.FindLeaderboard
    private void FoundLeaderboard(LeaderboardFindResult_t result, bool bIOFailure)
    {
        Debug.Log("RESULT FOUND: " + result.m_bLeaderboardFound);
        if ((result.m_bLeaderboardFound != 0) && !bIOFailure)
        {
            for (int i = 0; i < 10; i++)
            {
                if (("LEVEL_" + (i + 1).ToString()) == SteamUserStats.GetLeaderboardName(result.m_hSteamLeaderboard))
                {
                    Debug.Log(SteamUserStats.GetLeaderboardName(result.m_hSteamLeaderboard));
                    leaderboardHnds[i] = result.m_hSteamLeaderboard;
                }
            }
        } else {
            Debug.Log("LEADERBORAD FAILURE!!!");
        }
    }

    void OnGUI()
    {
        if (!m_bInitialized)
        {
            return;
        }
    }
}
