/*
 * Sets, saves and changes user data, then reloads it after Engine.Reset to check volumes, lives,
 * item count, the lowest level time and the counts shown in the HUD.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
    [Fact]
    public void SavedDataOutlastsARestartAndKeepsTheLowerTime()
    {
        Type("load Level00");
        UserData data = UserData.Instance();
        data.musicVolume = 0.3f;
        data.sfxVolume = 0.6f;
        data.SetDifficultyLevel(6);
        data.ItemCollected();
        data.ItemCollected();
        data.SetLevelTime(20f);
        data.SetLevelTime(25f);
        data.SaveCurrentGameData();
        // This decrease comes after the save, yet lives reload as 5 from difficulty 6, so a lost
        // life persists without another save.
        data.DecreaseNumberOfLivesLeft();

        Engine.Reset();
        Type("load Level00");
        data.LoadCurrentGameData();
        Assert.Equal(0.3f, data.musicVolume);
        Assert.Equal(0.6f, data.sfxVolume);
        Assert.Equal(5, data.GetNumberOfLivesLeft());
        Assert.Equal(2, data.GetBestCollectedItems());
        // The earlier 20 beats the later 25, and after the reload 15 beats 20.
        Assert.Equal(20f, data.GetBestTimeForCurrentLevel());
        Assert.Equal("digit-2", Sprite("Eyeball/Count"));
        Assert.Equal("digit-5", Sprite("Lives/Count"));
        data.SetLevelTime(15f);
        Assert.Equal(15f, data.GetBestTimeForCurrentLevel());
    }
}
