// The start: builds the main scene, starts it, and plays the player's commands from standard input,
// printing after each what the screen shows.
using System;
using UnityEngine;

MainScene.Build();
Engine.StartScene();
MainScene.Run(1);
Console.Write(MainScene.Display());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    MainScene.Command(line);
    MainScene.Run(1);
    Console.Write(MainScene.Display());
}
// The player leaves the game: it loses focus, and PlayerPrefs are written as on quit.
Engine.Focus(false);
PlayerPrefs.Save();
