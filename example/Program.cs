// The game's start: plays the part of Unity's player. It builds the scenes, starts at AQ, runs
// frames and reads one command a line from standard input until the input ends.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadLevel("AQ");
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Commands.Run(line);
    }
}
