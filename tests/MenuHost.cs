using System;
using System.Linq;
using UnityEngine;

// Opens the menu ("Main", built by example/MainScene.cs) on given saved progress, and reads what it shows.
public static class MenuHost
{
	/// <summary>Fresh engine, menu statics as after a launch, prefs from "key=value" tokens
	/// ("starCC=320" gives chapter CC's stages 1.. those stars), then "Main" loaded (after stage "played") and 2 s run.</summary>
	public static void Open(string prefs, int played = -1)
	{
		Scenes.Setup("en_US");
		xStage.bUnlimitMode = xStage.bEasyMode = false;
		res_main.nCurClearStageIndex = -1;
		unlock_main.bShow = complete_main.bShow = easy_main.bShow = shop_main.bShow = skip_main.bShow = comment_main.bShow = soon_main.bShow = false;
		config_main.bShow = shop_char_main.bShow = exit_game.bShow = false;
		unlock_main.state = unlock_State._wait; complete_main.state = complete_State._wait; easy_main.state = easy_State._wait; shop_main.state = shop_State._wait;
		config_main.state = config_State._wait; shop_char_main.state = shop_char_State._wait; exit_game.state = exit_State._wait; skip_main.state = skip_State._wait;
		unlock_main.counter = complete_main.counter = easy_main.counter = shop_main.counter = comment_main.counter = soon_main.counter = 0;
		mode_select_main.state = mode_select_State._wait;
		config_main.bEffect = true;
		foreach (string[] kv in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(t => t.Split('=')))
			if (kv[0].Length == 6 && kv[0].StartsWith("star"))
				for (int i = 0; i < kv[1].Length; i++) xStage.setStageStar(int.Parse(kv[0].Substring(4)), i + 1, kv[1][i] - '0');
			else PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
		mode_main.nCurrentPlayedStageIndex = played;
		Engine.LoadLevelNow("Main");
		Engine.RunSeconds(2);
	}

	public static GameObject G(string name) { return GameObject.Find(name); }
	/// <summary>A part (lock, star1..3, hard_medal) of stage button N.</summary>
	public static GameObject Part(int stage, string name) { return G("mode_select_main/set_stage/btn_stage" + stage + "/" + name); }
	public static bool Hit(string name) { return Engine.Hittable(G(name)); }
	public static Vector3 Pos(string name) { return G(name).transform.position; }
	public static float Alpha(GameObject g) { return g.GetComponent<SpriteRenderer>().color.a; }

	/// <summary>A tap on the named object, then the given seconds of frames (popups slide in about 1 s).</summary>
	public static void Click(string name, float seconds = 1.2f)
	{
		Engine.Click(G(name));
		Engine.RunSeconds(seconds);
	}

	/// <summary>The number an xScore shows: per place, the digit sprite moved down into view (local y -10).</summary>
	public static int Shown(GameObject score)
	{
		int value = 0, place = 1;
		foreach (xScoreSet set in score.GetComponentsInChildren<xScoreSet>())
		{
			int d = Array.FindIndex(set.num, g => g.transform.localPosition.y == -10);
			value += Math.Max(d, 0) * place;
			place *= 10;
		}
		return value;
	}
	public static int Shown(string name) { return Shown(G(name)); }
}
