using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Highscores screen: SteamManager hands it the leaderboard's ranks, names and times.
/// </summary>
public class highscores : MonoBehaviour {

	public Text ranks;
	public Text names;
	public Text times;

	public void SetHighScoreStrings( string[] infoStrings )
	{
		ranks.text = infoStrings[0];
		names.text = infoStrings[1];
		times.text = infoStrings[2];
	}
}
