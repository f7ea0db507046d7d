// The host's part for the game's first scene: it builds what "FirstLoad" holds, runs frames of
// 0.1 s and prints the splash's progress until the menu scene is active.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Engine.ActiveScene = "FirstLoad";
var splash = new GameObject("FirstLoad").AddComponent<FirstLoad>();
splash.progressBar = new GameObject("Slider").AddComponent<Slider>();
splash.progressAmount = new GameObject("Text").AddComponent<Text>();

string shown = "";
while (SceneManager.GetActiveScene().name != "Menu")
{
    Engine.Frame(0.1f);
    if (splash.progressAmount.text != shown)
    {
        shown = splash.progressAmount.text;
        Console.WriteLine(shown);
    }
}
Console.WriteLine(SceneManager.GetActiveScene().name);
