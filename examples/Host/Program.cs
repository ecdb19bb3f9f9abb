using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the game's start: registers the boot level, loads it, runs frames and
/// prints each level that loads.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.LevelLoaded += name => Console.WriteLine("Loaded level: " + name);
        Engine.RegisterLevel("Main", BootScene.Build);
        Engine.LoadLevel("Main");
        Engine.Run(4f);
    }
}
