using System;
using UnityEngine;

/// <summary>
/// The start: builds the turntable scene and does the engine's part, running its frames and handing on the
/// user's clicks, keys and mouse, typed as commands on standard input, one a line, until its end or until the
/// application quits.
/// </summary>
public static class Program
{
    /// <summary>
    /// Runs the scene from the commands of standard input.
    /// </summary>
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        var scene = new Scene();
        // The first frame starts the scripts, before the user can touch anything.
        PlayerLoop.RunFrame();
        string command;
        while (!quit && (command = Console.ReadLine()) != null)
        {
            scene.Do(command);
        }
    }
}
