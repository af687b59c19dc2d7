// The start: plays Unity's part for the game in src/. It registers the scenes the game loads (Scenes.cs),
// creates AppStart as Unity does for the first scene, runs frames, and prints each scene as it loads.
// Usage: dotnet run --project example [language, e.g. ko_KR | ja_JP | en_US]
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Setup(args.Length > 0 ? args[0] : "ko_KR");
		Engine.SceneLoaded += level => Console.WriteLine("scene: " + level);
		Engine.Build(() => new GameObject("AppStart").AddComponent<AppStart>());
		Console.WriteLine("scene: AppStart");
		Engine.RunUntil(() => Application.loadedLevelName == "Title", 60 * 10);
		Console.WriteLine("language: " + xMaster.strLang);
		Engine.Step(10);
		Engine.Tap();
		Engine.RunUntil(() => Application.loadedLevelName == "Main", 60 * 5);
		Engine.Step(60);
		foreach (Exception e in Engine.Errors) Console.WriteLine("error: " + e.Message);
		return Application.loadedLevelName == "Main" && Engine.Errors.Count == 0 ? 0 : 1;
	}
}
