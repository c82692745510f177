using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh at AQ, with no saved data, and plays it with typed commands.
public abstract class GameTest
{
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

    protected static GameObject Find(string path) { return GameObject.Find(path); }

    protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

    protected static bool Logged(string text) { return Engine.Log.Any(l => l.Contains(text)); }

    protected static string Sprite(string path) { return Get<SpriteRenderer>(path).sprite.name; }
}
