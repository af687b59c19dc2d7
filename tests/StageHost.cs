using System;
using UnityEngine;

// Shared setup for the stage tests: a fresh engine, one stage prefab (example/StageScene.cs), the "Stage" scene
// loaded as the menu would load it, and the bird's ways to meet things (no physics here: both sides get the trigger).
public static class StageHost
{
	public static GameObject Player { get { return GameObject.Find("BirdPlayer"); } }
	public static Transform Cam { get { return Camera.main.transform; } }
	public static AudioClip LastSound { get { return xMusic.me.audio.lastOneShot; } }

	/// <summary>Fresh start, stage c-s registered (content adds its objects), chosen bird, "Stage" loaded and started.</summary>
	public static void Play(int c, int s, Action<GameObject> content = null, int bird = 1) { Setup(c, s, content, bird); Load(); }

	/// <summary>As Play, without loading: saved state may be set before Load.</summary>
	public static void Setup(int c, int s, Action<GameObject> content = null, int bird = 1)
	{
		Scenes.Setup("ko_KR");
		Scenes.RegisterStagePrefab(c, s, content);
		// Game statics a fresh app starts with (Engine.Reset leaves them).
		xStage.bPause = xStage.bUnlimitMode = xStage.bEasyMode = xStage.isRetry = false;
		xStage.nRetryCount = xStage.coin = xMaster.AdCount = 0;
		xStage.tempCoinList.Clear();
		res_main.isShowing = shop_main.bShow = complete_main.bShow = cp_main.bShow = dead_main.bShowRestart = false;
		stop_btn.bShow = BirdMove.bHome = config_main.bEffect = true;
		stop_btn.state = stop_btn_State._wait;
		select_main.state = select_State._wait;
		xUIButton.bUIDown = false;
		xMaster.nQuake = 0;
		bird_select.main_bird = select_character.main_bird = bird;
		PlayerPrefs.SetInt("chapter", c);
		PlayerPrefs.SetInt("stage", s);
	}

	public static void Load() { Engine.LoadLevelNow("Stage"); Engine.Step(3); }

	/// <summary>The bird and the thing meet: each gets OnTriggerEnter with the other's collider.</summary>
	public static void Touch(GameObject thing)
	{
		Engine.Trigger(Player, thing.GetComponent<Collider>());
		Engine.Trigger(thing, Player.GetComponent<Collider>());
	}

	/// <summary>Flies on, tapping whenever the bird sinks below 0, until it reaches x / for some frames.</summary>
	public static void FlyTo(float x) { Fly(() => Player.transform.position.x >= x); }
	public static void Fly(int frames) { int end = Time.frameCount + frames; Fly(() => Time.frameCount >= end); }
	static void Fly(Func<bool> done)
	{
		for (int i = 0; i < 3000 && !done(); i++)
			if (Player.transform.position.y < 0 || BirdMove.bHome) Engine.Tap(); else Engine.Step();
	}

	/// <summary>The number an xScore shows: the digit at -10 in each of its xScoreSets (units first).</summary>
	public static int Shown(string name)
	{
		string s = "";
		foreach (xScoreSet set in GameObject.Find(name).GetComponentsInChildren<xScoreSet>())
		{
			int d = Array.FindIndex(set.num, n => n.transform.localPosition.y == -10);
			if (d >= 0) s = d + s;
		}
		return int.Parse(s);
	}
}
