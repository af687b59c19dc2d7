// Builder for the scene(s) "Main", the menu.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterMain()
	{
	}
}
