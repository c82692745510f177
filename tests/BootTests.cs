/*
 * Starts at AQ and checks that timeouts and one Jump press lead through Thanks and controls to
 * MainMenu, leaving a SteamManager object and no logged Error.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void BootGoesFromAQToTheMainMenuOnTimeoutsAndKeys()
    {
        Assert.True(Logged("heloo1"));
        Type("wait 8.6");
        Assert.Equal("Thanks", Application.loadedLevelName);
        Type("press Jump", "wait 0.6");
        Assert.Equal("controls", Application.loadedLevelName);
        Type("wait 5.6");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.NotNull(Find("SteamManager"));
        Assert.False(Logged("Error"));
    }
}
