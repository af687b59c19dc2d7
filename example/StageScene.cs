// Builder for the scene(s) "Stage", a stage or the endless run.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterStage()
	{
	}
}
