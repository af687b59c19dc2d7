// The scenes the game loads, built in code as Unity would load them from the project (no scene files here):
// each builder creates the objects that scene's scripts find by name or hold in fields.
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers every scene builder and sets the device's language answer (e.g. "ko_KR").</summary>
	public static void Setup(string deviceLanguage)
	{
		Engine.Reset();
		AndroidJavaObject.answers["GetSystemLanguage"] = deviceLanguage;
	}
}
