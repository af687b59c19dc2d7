// The scenes the game loads, built in code as Unity would load them from the project (no scene files here):
// each builder creates the objects that scene's scripts find by name or hold in fields.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A fresh engine with every scene builder registered and the device's language answer (e.g. "ko_KR").</summary>
	public static void Setup(string deviceLanguage)
	{
		Engine.Reset();
		AndroidJavaObject.answers["GetSystemLanguage"] = deviceLanguage;
		RegisterLaunch();
		RegisterMain();
		RegisterStage();
	}
}
