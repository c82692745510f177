using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's saved data, kept in PlayerPrefs: volumes, lives left and eyeballs collected in the
/// current story, the best eyeball count and each level's best time. Instance() gives the one
/// instance, which loads the saved data when made.
/// </summary>
public class UserData {

	private static UserData instance;

	public float musicVolume = 1f;
	public float sfxVolume = 1f;

	private int numberOfLivesLeft;
	private int collectedItems;
	private int bestCollectedItems;
	private Dictionary<string, float> bestTimes = new Dictionary<string, float>();

	public static UserData Instance()
	{
		if( instance == null )
		{
			instance = new UserData();
			instance.LoadCurrentGameData();
		}
		return instance;
	}

	/// <summary>
	/// Reads every value back and shows lives and eyeballs on the HUD counters when the scene has them.
	/// </summary>
	public void LoadCurrentGameData()
	{
		musicVolume = PlayerPrefs.GetFloat("MusicVolume", 1f);
		sfxVolume = PlayerPrefs.GetFloat("SfxVolume", 1f);
		numberOfLivesLeft = PlayerPrefs.GetInt("LivesLeft", 0);
		collectedItems = PlayerPrefs.GetInt("CollectedItems", 0);
		bestCollectedItems = PlayerPrefs.GetInt("BestCollectedItems", 0);
		// Best times are read again from PlayerPrefs when next asked for.
		bestTimes.Clear();
		ShowCount("Lives/Count", numberOfLivesLeft);
		ShowCount("Eyeball/Count", collectedItems);
	}

	public void SaveCurrentGameData()
	{
		PlayerPrefs.SetFloat("MusicVolume", musicVolume);
		PlayerPrefs.SetFloat("SfxVolume", sfxVolume);
		PlayerPrefs.SetInt("LivesLeft", numberOfLivesLeft);
		PlayerPrefs.SetInt("CollectedItems", collectedItems);
		PlayerPrefs.SetInt("BestCollectedItems", bestCollectedItems);
		foreach( KeyValuePair<string, float> levelTime in bestTimes )
			PlayerPrefs.SetFloat("BestTime" + levelTime.Key, levelTime.Value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Starts a story: MenuSystem passes the lives (0 Hardcore, 3 Hard, 6 Normal, 10 Easy).
	/// </summary>
	public void SetDifficultyLevel( int lives )
	{
		numberOfLivesLeft = lives;
		collectedItems = 0;
	}

	/// <summary>
	/// Stored at once, since the level reloads and loads the data again after a death.
	/// </summary>
	public void DecreaseNumberOfLivesLeft()
	{
		numberOfLivesLeft--;
		PlayerPrefs.SetInt("LivesLeft", numberOfLivesLeft);
		PlayerPrefs.Save();
		ShowCount("Lives/Count", numberOfLivesLeft);
	}

	/// <summary>
	/// Counted in memory only: the eyeballs of a try are saved when the level is completed.
	/// </summary>
	public void ItemCollected()
	{
		collectedItems++;
		if( collectedItems > bestCollectedItems )
			bestCollectedItems = collectedItems;
		ShowCount("Eyeball/Count", collectedItems);
	}

	public int GetBestCollectedItems()
	{
		return bestCollectedItems;
	}

	public int GetNumberOfLivesLeft()
	{
		return numberOfLivesLeft;
	}

	/// <summary>
	/// The best time of the loaded level; 0 when it has none.
	/// </summary>
	public float GetBestTimeForCurrentLevel()
	{
		string level = Application.loadedLevelName;
		if( ! bestTimes.ContainsKey(level) )
			bestTimes[level] = PlayerPrefs.GetFloat("BestTime" + level, 0f);
		return bestTimes[level];
	}

	public void SetLevelTime( float time )
	{
		float best = GetBestTimeForCurrentLevel();
		if( time < best || best == 0 )
			bestTimes[Application.loadedLevelName] = time;
	}

	private void ShowCount( string counter, int count )
	{
		GameObject counterObject = GameObject.Find(counter);
		if( counterObject )
			counterObject.GetComponent<ItemCountGUI>().SetNumberOfItems(count);
	}
}
