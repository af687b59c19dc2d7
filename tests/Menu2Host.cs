using UnityEngine;

// Extra setup for the menu tests J15, J22, J25, J26 (on top of MenuHost).
public static class Menu2Host
{
	/// <summary>MenuHost.Open, with the statics it leaves (result, mode panel, perch) reset first.</summary>
	public static void Open2(string prefs, int played = -1)
	{
		res_main.isShowing = false;
		mode_select_main.bClassic = BirdMove.bHome = true;
		MenuHost.Open(prefs, played);
	}

	/// <summary>The Back key, then 1.2 s of frames (a popup slides out in about 1 s).</summary>
	public static void Back()
	{
		Engine.KeyDown(KeyCode.Escape);
		Engine.RunSeconds(1.2f);
	}
}
