/*
 * Checks the Steam side of the game: finishing a level uploads the time and shows a highscore
 * table, the overlay pauses play, and boards, achievements and stats report through SteamManager
 * and Engine.Log.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SteamTests : GameTest
{
    /// <summary>
    /// The extra wait goes to FinishLevel, so a larger value gives a slower finish. A further 0.02
    /// s wait runs before the caller's checks.
    /// </summary>
    static void FinishLevel00(float extraWait)
    {
        Type("load Level00");
        FinishLevel(extraWait);
        Type("wait 0.02");
    }

    [Fact]
    public void FinishingALevelUploadsTheTimeAndShowsTheScoresAroundThePlayer()
    {
        PlayerPrefs.SetInt("LivesLeft", 6);
        FinishLevel00(0.2f);
        Assert.True(Logged("UPLOAD_SUCCESS"));
        Assert.NotNull(Find("Highscores"));
        Assert.Contains(">1<", Get<Text>("Highscores/Ranks").text);
        Assert.Contains(Environment.UserName, Get<Text>("Highscores/Names").text);
        string times = Get<Text>("Highscores/Times").text;
        // The player's time is wrapped in a color tag, starts 00:0 and ends with three digits once
        // spaces are removed.
        Assert.StartsWith("<color=#640e0e>00:0", times);
        Assert.Matches(":[0-9]{3}</color>", times.Replace(" ", ""));

        // A slower second finish must keep rank 1 and leave the shown time unchanged.
        FinishLevel00(1);
        Assert.True(Logged("Change:0 - new Rank:1"));
        Assert.Equal(times, Get<Text>("Highscores/Times").text);
    }

    [Fact]
    public void OpeningTheOverlayPausesTheLevel()
    {
        Type("load Level00", "wait 0.2", "overlay", "wait 0.02");
        Assert.True(Logged("Steam Overlay has been activated"));
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("Pause"));
    }

    [Fact]
    public void BoardsAreFoundAtStartAchievementsUnlockOnceAndStatsKeepTheirValue()
    {
        // All ten level boards are in the log before any level loads. Setting the achievement
        // twice stores it only once.
        for (int i = 1; i <= 10; i++) Assert.Contains("LEVEL_" + i, Engine.Log);
        SteamManager steam = Get<SteamManager>("SteamManager");
        steam.SetAchievement("FINISHED_STORY");
        steam.SetAchievement("FINISHED_STORY");
        Assert.Single(Engine.Log.FindAll(l => l == "FINISHED_STORY - Stored"));
        Assert.Contains("FINISHED_STORY Achieved? True", Engine.Log);
        steam.SetStat("DEATHS", 12);
        Assert.Equal(12, steam.GetStat("DEATHS"));
    }
}
