/*
 * Drives the menu scenes through scripted commands passed to Type, then checks which scene loads,
 * which row is highlighted and which values reach the user data and the music source. Down is the
 * shared helper for moving a highlight one row, and each test loads its own starting scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Each step holds the vertical axis down for 0.1 s, releases it and waits 0.3 s, which moves
    /// one row. Down(0) sends nothing, so the first row stays selected.
    /// </summary>
    static void Down(int times)
    {
        for (int i = 0; i < times; i++) Type("axis Vertical -1", "wait 0.1", "axis Vertical 0", "wait 0.3");
    }

    static AudioSource Music() { return GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>(); }

    [Fact]
    public void MainMenuHighlightWrapsAndEachItemLeadsOn()
    {
        // The volume is written to PlayerPrefs and then loaded, so the later check that the music
        // plays at 0.4 shows the menu applies the loaded value.
        PlayerPrefs.SetFloat("MusicVolume", 0.4f);
        UserData.Instance().LoadCurrentGameData();
        // The scene order matches the menu rows: zero, one and two Down steps open these three
        // scenes.
        string[] scenes = { "DifficultySelect", "Unlocks", "Options" };
        for (int i = 0; i < scenes.Length; i++)
        {
            Type("load MainMenu", "wait 0.4");
            Down(i);
            Type("press Jump", "wait 0.6");
            Assert.Equal(scenes[i], Application.loadedLevelName);
        }
        // Pushing up once from the first row wraps to the last row, Quit, so Quit takes the
        // highlight and Story goes back to white.
        Type("load MainMenu", "wait 0.4", "axis Vertical 1", "wait 0.1", "axis Vertical 0");
        Assert.Equal(Highlight, Get<Renderer>("MainMenu/Quit").material.color);
        Assert.Equal(Color.white, Get<Renderer>("MainMenu/Story").material.color);
        Assert.True(Music().isPlaying);
        Assert.Equal(0.4f, Music().volume);
        Type("press Jump", "wait 1.1");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EachDifficultySetsItsLivesAndStartsTheStory()
    {
        // These are the expected lives for each difficulty row, reached with zero to three Down
        // steps. ItemCollected runs first, so the check that CollectedItems is 0 comes after an
        // item was collected.
        int[] lives = { 0, 3, 6, 10 };
        for (int i = 0; i < lives.Length; i++)
        {
            UserData.Instance().ItemCollected();
            Type("load MainMenu", "wait 0.4", "load DifficultySelect", "wait 0.4");
            Down(i);
            Type("press Jump", "wait 0.6");
            Assert.Equal("Intro", Application.loadedLevelName);
            Assert.Equal(lives[i], PlayerPrefs.GetInt("LivesLeft", -1));
            Assert.Equal(0, PlayerPrefs.GetInt("CollectedItems", -1));
            Assert.Null(GameObject.FindGameObjectWithTag("Music"));
        }
    }

    [Fact]
    public void IntroEndsOnAKeyOrAfterItsLength()
    {
        // The two waits bound the intro length: the scene is still Intro at 4.9 s and is Level00
        // by 5.6 s. A Jump press skips ahead within 0.6 s.
        Type("load Intro", "wait 4.9");
        Assert.Equal("Intro", Application.loadedLevelName);
        Type("wait 0.7");
        Assert.Equal("Level00", Application.loadedLevelName);
        Type("load Intro", "press Jump", "wait 0.6");
        Assert.Equal("Level00", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsSetAndSaveBothVolumes()
    {
        Type("load MainMenu", "wait 0.4");
        Down(2);
        // Two Down steps open Options. One left step leaves music at 0.9, which shows as the digit
        // 9 and is applied to the music source.
        Type("press Jump", "wait 0.6", "axis Horizontal -1", "wait 0.1", "axis Horizontal 0");
        Assert.Equal(0.9f, UserData.Instance().musicVolume);
        Assert.Equal("9", Get<Text>("MusicVolume/number").text);
        Assert.Equal(0.9f, Music().volume);
        Down(1);
        Type("axis Horizontal -1", "wait 0.1", "axis Horizontal 0", "wait 0.1", "axis Horizontal -1", "wait 0.1", "axis Horizontal 0");
        Assert.Equal("8", Get<Text>("SfxVolume/number").text);
        Down(1);
        Type("press Jump", "wait 0.6");
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // Resetting and reloading shows that both volumes were saved without any save call in the
        // test.
        Engine.Reset();
        UserData.Instance().LoadCurrentGameData();
        Assert.Equal(0.9f, UserData.Instance().musicVolume);
        Assert.Equal(0.8f, UserData.Instance().sfxVolume);
    }

    [Fact]
    public void UnlocksShowHeadsUpToTheBestCountOverFive()
    {
        PlayerPrefs.SetInt("BestCollectedItems", 23);
        Type("load Unlocks", "wait 0.1");
        // With a best count of 23, heads 1 to 4 unlock (23 divided by five, rounded down) and show
        // a description. Heads 5 to 10 show the mystery sprite.
        for (int i = 1; i <= 10; i++)
        {
            Assert.Equal(i <= 4 ? "head-" + i : "mystery-head", Sprite("HeadList/Head" + i + "/head"));
            Assert.Equal(i <= 4, Find("HeadList/Head" + i + "/description") != null);
        }
        Assert.Null(Find("UnlocksMenu/LeftArrow"));
        // Holding right for 3.2 s scrolls to index 9, the last of the ten heads, which hides the
        // right arrow and shows the left one.
        Type("axis Horizontal 1", "wait 3.2", "axis Horizontal 0");
        Assert.Equal(9, Get<UnlocksMenu>("UnlocksMenu").currentHeadItem);
        Assert.Null(Find("UnlocksMenu/RightArrow"));
        Assert.NotNull(Find("UnlocksMenu/LeftArrow"));
        Down(1);
        Type("press Jump", "wait 0.6");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
