using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh at AQ, with no saved data, and plays it with typed commands.
public abstract class GameTest
{
    // The colour the menus give the highlighted item.
    protected static readonly Color Highlight = new Color(0.522f, 0.145f, 0.145f);

    protected GameTest()
    {
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
        Engine.Echo = false;
        Engine.Reset();
        UnityEngine.Random.seed = 7;
        Scenes.Register();
        UserData.Instance().LoadCurrentGameData();
        Engine.LoadLevel("AQ");
        Engine.Frame();
    }

    protected static void Type(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    // Walks right from the spawn point to the door and holds up.
    protected static void FinishLevel(float extraWait = 0)
    {
        Type("wait " + extraWait, "axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "wait 0.3", "axis Vertical 1", "wait 0.06", "axis Vertical 0");
    }

    protected static GameObject Find(string path) { return GameObject.Find(path); }

    protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

    protected static bool Logged(string text) { return Engine.Log.Any(l => l.Contains(text)); }

    protected static string Sprite(string path) { return Get<SpriteRenderer>(path).sprite.name; }
}
