/*
 * Plays Level00 and a few other levels from set lives and eyeball counts, checking the HUD, timer,
 * music, movement, eyeball saving, deaths and game over, pause, best times, the ending scenes and
 * the door. Story seeds the prefs and loads Level00; Clock reads a timer's six digit sprites as
 * one string.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    static void Story(int lives, int eyeballs = 0)
    {
        PlayerPrefs.SetInt("LivesLeft", lives);
        PlayerPrefs.SetInt("CollectedItems", eyeballs);
        Type("load Level00", "wait 0.1");
    }

    static GameObject Player() { return Find("Player"); }

    /// <summary>
    /// Drops the six-character digit- prefix from each sprite name, so a clock at 0 minutes 1
    /// second reads as a string starting 0001, as checked about 1.1 s after the load.
    /// </summary>
    static string Clock(string timer)
    {
        string digits = "";
        foreach (string part in new[] { "Minutes/Tens", "Minutes", "Seconds/Tens", "Seconds", "Milliseconds/Tens", "Milliseconds" })
            digits += Sprite(timer + "/" + part).Substring(6);
        return digits;
    }

    [Fact]
    public void LevelStartsWithSavedCountsRunningTimerMusicAndPlayerAtSpawn()
    {
        Story(6, 4);
        Assert.Equal("digit-6", Sprite("Lives/Count"));
        Assert.Equal("digit-4", Sprite("Eyeball/Count"));
        Assert.Equal(Find("SpawnPoint").transform.position.x, Player().transform.position.x);
        Assert.Equal("POL-sadistic-game-long", Get<AudioSource>("MusicObject(Clone)").clip.name);
        Assert.True(Get<AudioSource>("MusicObject(Clone)").isPlaying);
        Type("wait 1");
        Assert.StartsWith("0001", Clock("Timer"));
        Assert.Null(Find("Pause"));
        Assert.Null(Find("Highscores"));
        Type("axis Horizontal -1", "wait 0.7", "axis Horizontal 0", "wait 1");
        // After walking left 0.7 s the camera must have followed to an x from -9 up to below -4.
        Assert.True(Find("MainCamera").transform.position.x < -4);
        Assert.True(Find("MainCamera").transform.position.x >= -9);
        Type("load Level05", "wait 0.1");
        Assert.Equal("POL-the-survival-long", Get<AudioSource>("MusicObject(Clone)").clip.name);
        Assert.True(Get<AudioSource>("MusicObject(Clone)").isPlaying);
    }

    [Fact]
    public void PlayerRunsDashesJumpsAndWallJumps()
    {
        Story(6);
        PlayerController player = Get<PlayerController>("Player");
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        Type("axis Horizontal -1", "wait 0.1");
        Assert.False(player.facingRight);
        Assert.True(Player().transform.localScale.x < 0);
        Type("axis Horizontal 1", "hold Dash", "wait 0.4");
        // Dashing runs at 15 and walking at 12, and 0.7 s later the player stands at x 10.5 to two
        // places.
        Assert.Equal(15f, body.velocity.x);
        Assert.True(player.facingRight);
        Type("release Dash", "wait 0.1");
        Assert.Equal(12f, body.velocity.x);
        Type("wait 0.7");
        Assert.Equal(10.5f, Player().transform.position.x, 2);
        // A jump beside the wall must rise faster than 10 and start a wall slide; a second jump
        // pushes off leftward and turns the player.
        Type("press Jump", "wait 0.2");
        Assert.True(body.velocity.y > 10);
        Assert.True(player.wallSlide);
        Type("press Jump", "wait 0.1");
        Assert.True(body.velocity.x < 0);
        Assert.False(player.facingRight);
        Type("axis Horizontal 0", "wait 4");
        // After 4 s idle the player rests at y 1; holding Jump 0.1 s then letting go leaves an
        // upward speed under 6, a cut-short jump.
        Assert.Equal(1f, Player().transform.position.y, 2);
        Type("hold Jump", "wait 0.1", "release Jump", "wait 0.02");
        Assert.True(body.velocity.y > 0 && body.velocity.y < 6);
    }

    [Fact]
    public void EyeballsCountOnTheHudAndAreSavedOnlyAtLevelEnd()
    {
        Story(6);
        Type("axis Horizontal -1", "wait 0.45", "axis Horizontal 0", "wait 0.3");
        Assert.Equal("digit-2", Sprite("Eyeball/Count"));
        Assert.Null(Find("EyeballItem"));
        Assert.NotNull(Find("EyeballPop(Clone)"));
        // The pickup shows on the HUD at once, but the prefs keep 0 until the walk ends at the
        // door, when both counts become 2.
        Assert.Equal(0, PlayerPrefs.GetInt("CollectedItems", 0));
        Type("wait 0.5");
        Assert.Null(Find("EyeballPop(Clone)"));
        Type("axis Horizontal 1", "wait 1", "axis Horizontal 0", "wait 0.3", "axis Vertical 1", "wait 0.06", "axis Vertical 0");
        Assert.Equal(2, PlayerPrefs.GetInt("CollectedItems", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("BestCollectedItems", 0));
    }

    [Fact]
    public void SpikesCostALifeThenGameOverReplaysAndPastZeroGoesToTheMainMenu()
    {
        Story(1);
        Type("axis Horizontal -1", "wait 1.2", "axis Horizontal 0");
        Assert.Null(Find("Player"));
        Assert.NotNull(Find("gib-meat(Clone)") ?? Find("gib-bone(Clone)"));
        // Default -5 tells a missing key from a saved 0; the first death writes 0 at once, and the
        // second, after Jump replays with eyeballs back at 0, writes -1 and shows FullGameOver.
        Assert.Equal(0, PlayerPrefs.GetInt("LivesLeft", -5));
        Type("wait 0.8");
        Assert.NotNull(Find("GameOver"));
        Type("press Jump", "wait 0.1");
        Assert.NotNull(Find("Player"));
        Assert.Null(Find("GameOver"));
        Assert.Equal("digit-0", Sprite("Eyeball/Count"));
        Type("axis Horizontal -1", "wait 1.2", "axis Horizontal 0", "wait 0.8");
        Assert.Equal(-1, PlayerPrefs.GetInt("LivesLeft", -5));
        Assert.NotNull(Find("FullGameOver"));
        Type("press Jump", "wait 0.6");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseFreezesTheTimerResumeGoesOnAndQuitLeaves()
    {
        Story(6);
        Type("wait 0.5", "press Pause", "wait 1");
        // With timeScale at 0 the timer digits must not change over the next second; Jump resumes
        // and they move again.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("Pause"));
        string paused = Clock("Timer");
        Type("wait 1");
        Assert.Equal(paused, Clock("Timer"));
        Type("press Jump", "wait 0.5");
        Assert.Null(Find("Pause"));
        Assert.NotEqual(paused, Clock("Timer"));
        // Down moves the highlight to Quit, checked through its material colour, and Jump leaves
        // to MainMenu.
        Type("press Pause", "wait 0.5", "press Down", "wait 0.1");
        Assert.Equal(Highlight, Get<Renderer>("Pause/Quit").material.color);
        Type("press Jump", "wait 0.6");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void CompletingALevelShowsTheBestTimeAndANewRecordOnlyWhenBetter()
    {
        Story(6);
        FinishLevel();
        Assert.NotNull(Find("Complete"));
        // A first finish sets a record: new-record shows, BestTime equals Timer and a
        // BestTimeLevel00 pref is stored; Jump goes on to Level01.
        Assert.NotNull(Find("new-record"));
        string best = Clock("BestTime");
        Assert.Equal(best, Clock("Timer"));
        Assert.True(PlayerPrefs.GetFloat("BestTimeLevel00", 0) > 0);
        Type("press Jump", "wait 0.6");
        Assert.Equal("Level01", Application.loadedLevelName);

        Type("load Level00", "wait 0.1");
        // The second run waits 1 s more and so is slower, so no new-record shows and BestTime
        // keeps the first value.
        FinishLevel(1);
        Assert.Null(Find("new-record"));
        Assert.Equal(best, Clock("BestTime"));
    }

    [Fact]
    public void TheEndingGoesThroughOutroToTheMainMenuAndEndStopsTheMusic()
    {
        Story(6);
        // Walking right in Level09 leads to Outro, which leaves for MainMenu after 5.6 s; End has
        // no music object and also leaves after 5.6 s.
        Type("load Level09", "wait 0.1", "axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "wait 0.6");
        Assert.Equal("Outro", Application.loadedLevelName);
        Type("wait 5.6");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Type("load End", "wait 0.1");
        Assert.Null(Find("MusicObject(Clone)"));
        Type("wait 5.6");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void OnlyThePlayerArmsTheDoor()
    {
        Story(6);
        // A body placed at the door, and Up pressed away from it, must neither complete the level
        // nor show ExitSign; the player reaching the door shows it, and walking off removes it.
        GameObject bullet = new GameObject("Bullet");
        bullet.transform.position = Find("Door").transform.position;
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        bullet.AddComponent<BoxCollider2D>();
        Type("wait 0.1", "axis Vertical 1", "wait 0.1", "axis Vertical 0");
        Assert.Null(Find("Complete"));
        Assert.Null(Find("ExitSign(Clone)"));
        Type("axis Horizontal 1", "wait 0.55", "axis Horizontal 0", "wait 0.2");
        Assert.NotNull(Find("ExitSign(Clone)"));
        Type("axis Horizontal -1", "wait 0.4", "axis Horizontal 0", "wait 0.2", "axis Vertical 1", "wait 0.1", "axis Vertical 0");
        Assert.Null(Find("ExitSign(Clone)"));
        Assert.Null(Find("Complete"));
    }
}
