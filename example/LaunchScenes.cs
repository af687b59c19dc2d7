// Builder for the scene(s) "EvvoniaLogo", "Logo" and "Title".
using UnityEngine;

public static partial class Scenes
{
	static void RegisterLaunch()
	{
	}
}
