// The host's part: Unity would open the Splash scene and run frames until the main menu is loaded.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

new GameObject("Splash").AddComponent<Splash>();
while (SceneManager.GetActiveScene().name != "MainMenu")
	Engine.Frame(0.5f);
Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name + " after " + Time.time + " s");
