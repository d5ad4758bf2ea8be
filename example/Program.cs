using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what Unity does at launch: loads the first scene, MainMenu, built here in code, and runs
/// frames. Then it presses Play and prints the level that the game asks for.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Application.LoadLevel("MainMenu");
        var menuObject = new GameObject("MainMenu");
        MainMenuScript menu = menuObject.AddComponent<MainMenuScript>();
        menu.ClickSound = new GameObject("ClickSound").AddComponent<AudioSource>();
        menu.PopUpSound = new GameObject("PopUpSound").AddComponent<AudioSource>();
        menu.ExitDialog = new GameObject("ExitDialog");
        menu.ExitDialog.SetActive(false);

        for (int i = 0; i < 3; i++) Engine.Frame(1f / 60);

        foreach (string key in new[] { "Locked0", "Locked1", "Locked2", "Locked3", "Locked4", "LockedC0", "LockedC1", "LockedC2" })
            Console.WriteLine("saved " + key + " = " + PlayerPrefs.GetInt(key));
        Console.WriteLine("saved coins = " + PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));

        var play = new GameObject("Play") { tag = "Play" }.AddComponent<Button>();
        menu.MainMenuButtonHandler(play);
        Console.WriteLine("level asked for: " + Application.loadedLevelName);
    }
}
