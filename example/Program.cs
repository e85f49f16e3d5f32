// A console program that does the Unity engine's part through its stand-in. It opens on the main
// menu; the line "start" clicks the Start button, and a line "N H V MX MY B" runs N frames with the axes
// Horizontal, Vertical, Mouse X and Mouse Y and mouse button 0 held (1) or not (0). After each line it
// prints what the player would see.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

GameSpace.Register();
SceneManager.LoadScene("MainMenu");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 1 && words[0] == "start" && SceneManager.activeScene == "MainMenu")
    {
        GameSpace.Find("Main Menu").GetComponent<MainMenu>().StartGame();
    }
    else if (words.Length == 6)
    {
        string[] axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y" };
        for (int i = 0; i < 4; i++)
        {
            Input.axes[axes[i]] = float.Parse(words[i + 1], CultureInfo.InvariantCulture);
        }
        Input.button = words[5] == "1";
        for (int i = int.Parse(words[0]); i > 0; i--)
        {
            Engine.Frame();
        }
    }
    else
    {
        Console.WriteLine("type start, or N H V MX MY B");
        continue;
    }
    Console.WriteLine("scene " + SceneManager.activeScene);
    if (SceneManager.activeScene != "GameSpace")
    {
        continue;
    }
    CharacterInput player = GameSpace.Find("character").GetComponent<CharacterInput>();
    MainState state = GameSpace.Find("system").GetComponent<MainState>();
    Console.WriteLine($"  player {player.transform.position} facing {player.transform.forward} pitch {player.vTrack:F1}");
    Console.WriteLine($"  state {state.currentState}, electric {state.electric}, locket {state.locket}, blanket {state.blanket}");
    Console.WriteLine($"  in sight {player.sightEvent?.gameObject.name ?? "nothing"}, UIEffect {(GameSpace.Find("UIEffect").activeSelf ? "shown" : "hidden")}");
    Console.WriteLine($"  door {GameSpace.Find("door").GetComponent<DoorEffect>().doorAccum:F1} degrees, picture frame y {GameSpace.Find("frame").transform.position.y:F2}, "
        + $"outlet wall x {state.outletWall.transform.position.x:F2}, world up {state.worldHousing.transform.up}");
    Console.WriteLine("  not active: " + string.Join(", ", SceneManager.objects.FindAll(g => !g.activeInHierarchy).ConvertAll(g => g.name)));
}
